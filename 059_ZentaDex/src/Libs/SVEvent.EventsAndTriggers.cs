using System;
using System.Collections.Generic;
using Kernel;
using EventsEditor.Utils;


#pragma warning disable 162

namespace ZentaDex.Libs
{
    [BriteDex]
    public abstract class SVEvent
    {
        /// <summary>
        /// This is the shared lock object for SetEventProperties. It is static, so the lock covers
        /// every caller in the process.
        /// </summary>
        private static object _syncLock;

        /// <summary>
        /// The lock is created in the static constructor, so it exists before any static method of
        /// the class can run.
        /// </summary>
        static SVEvent()
        {
            _syncLock = new object();
        }

        #region PUBLIC METHODS
        /// <summary>
        /// Envía un mensaje a la pantalla de alarmas. El mensaje se añade
        /// inmediatamente y puede ser confirmado desde la pantalla de alarmas.
        /// </summary>
        /// <param name="sMessage">La cadena de texto con el mensaje</param>
        [DrasaLin("void Send(string sMessage)", "ZentaDex_RENRIVANEvents_Send1")]
        public static void Send(string sMessage)
        {
            Kernel.Alarm.EventItem encabezadoDeEvento;

            Kernel.Clients.AlarmServiceClients alarmServiceClient = new Kernel.Clients.AlarmServiceClients();
            // The event time is taken locally with DateTime.Now when the message is built, not
            // when the alarm service receives it. Group and priority are left at the EventItem
            // defaults.
            encabezadoDeEvento = new Kernel.Alarm.EventItem()
            {
                MessageString = sMessage,
                EventTime = DateTime.Now,
            };
            // The event is sent before the client is closed, and only then is the item disposed.
            // Disposing it earlier would hand a released item to setEvent. If setEvent throws,
            // Close and Dispose still run.
            try
            {
                alarmServiceClient.setEvent(encabezadoDeEvento);
            }
            finally
            {
                alarmServiceClient.Close();

                encabezadoDeEvento.Dispose();
            }
        }

        /// <summary>
        /// Envía un mensaje a la pantalla de alarmas con el grupo especificado.
        /// El mensaje se añade inmediatamente y puede ser confirmado desde 
        /// la pantalla de alarmas.
        /// </summary>
        /// <param name="sGroup">El nombre del grupo. Por ejemplo: Sistema</param>
        /// <param name="sMessage">La cadena de texto con el mensaje</param>
        [DrasaLin("void Send(string sGroup, string sMessage)", "ZentaDex_RENRIVANEvents_Send2")]
        public static void Send(string sGroup, string sMessage)
        {
            Kernel.Alarm.EventItem encabezadoDeEvento;

            Kernel.Clients.AlarmServiceClients alarmServiceClient = new Kernel.Clients.AlarmServiceClients();
            // This overload is like the one above but also sets GroupString. PriorityInt still
            // keeps its EventItem default.
            encabezadoDeEvento = new Kernel.Alarm.EventItem()
            {
                MessageString = sMessage,
                GroupString = sGroup,
                EventTime = DateTime.Now,
            };
            alarmServiceClient.setEvent(encabezadoDeEvento);
            alarmServiceClient.Close();

            encabezadoDeEvento.Dispose();
        }

        /// <summary>
        /// Envía un mensaje a la pantalla de alarmas con grupo y prioridad
        /// especificados. El mensaje se añade inmediatamente y puede ser
        /// confirmado desde la pantalla de alarmas.
        /// </summary>
        /// <param name="sGroup">El nombre del grupo. Por ejemplo: Sistema</param>
        /// <param name="nPriority">El valor de la prioridad.</param>
        /// <param name="sMessage">La cadena de texto con el mensaje</param>
        [DrasaLin("void Send(string sGroup, int nPriority, string sMessage)", "ZentaDex_RENRIVANEvents_Send3")]
        public static void Send(string sGroup, int nPriority, string sMessage)
        {
            Kernel.Alarm.EventItem encabezadoDeEvento;

            Kernel.Clients.AlarmServiceClients alarmServiceClient = new Kernel.Clients.AlarmServiceClients();
            // This overload fills all three fields. nPriority is passed through unchecked, so any
            // int, including zero or a negative one, reaches the service.
            encabezadoDeEvento = new Kernel.Alarm.EventItem()
            {
                MessageString = sMessage,
                GroupString = sGroup,
                PriorityInt = nPriority,
                EventTime = DateTime.Now,
            };
            alarmServiceClient.setEvent(encabezadoDeEvento);
            alarmServiceClient.Close();

            encabezadoDeEvento.Dispose();
        }

        /// <summary>
        /// Obtiene la configuración de los eventos y salva los datos en una lista.
        /// </summary>
        /// <returns>Una lista con la configuración de los eventos</returns>
        [DrasaLin("List <string> GetEventProperties()", "ZentaDex_GetEventProperties")]
        public static List<string> GetEventProperties()
        {
            // Every query in this class picks its source the same way. While ViewerTagManager
            // reports the viewer as running, it asks the live service through a client. Otherwise
            // it uses the editor utilities, which work on the project directly. A caller gets the
            // same kind of result either way.
            if (Kernel.Tag.ViewerTagManager.IsRunning)
            {
                Kernel.Clients.AlarmServiceClients al = new Kernel.Clients.AlarmServiceClients();
                try
                {
                    return al.GetEventProperties();
                }
                finally
                {
                    al.Close();
                }
            }
            else
            {
                return AlarmsEditor.Util.AlarmsUtil.GetEventProperties();
            }
        }

        /// <summary>
        /// Modifica la configuración de los eventos
        /// </summary>
        /// <param name="saveEventsToDisk">La propiedad "Guardar eventos"</param>
        /// <param name="neverDeleteEventsHistory">La propiedad "Guardar mensajes
        /// en un periodo <p>
        /// false = actual, true = de otro periodo
        /// </param>
        /// <param name="daysToKeepEvents">Mensajes. La propiedad "Guardar datos
        /// los últimos <int> días"</param>
        /// <param name="databaseConnection">DataBase Connection. Conexiones
        /// recientes</param>
        /// <returns>True si se han modificado los datos correctamente</returns>
        [DrasaLin("bool SetEventProperties(bool saveEventsToDisk, bool neverDeleteEventsHistory, int daysToKeepEvents, string databaseConnection)", "ZentaDex_SetEventProperties")]
        public static bool SetEventProperties(bool saveEventsToDisk, bool neverDeleteEventsHistory, int daysToKeepEvents, string databaseConnection)
        {
            // Only one SetEventProperties call runs at a time across all callers, so two scripts
            // can't interleave their writes of the four settings. The read and save methods in
            // this class take no lock.
            lock (_syncLock)
            {
                // A negative daysToKeepEvents never reaches the viewer's alarm service, even while
                // the viewer is running; it always goes to the editor-side AlarmsUtil path. The
                // result then comes from that path, not from the running service.
                if (Kernel.Tag.ViewerTagManager.IsRunning && daysToKeepEvents >= 0)
                {
                    Kernel.Clients.AlarmServiceClients al = new Kernel.Clients.AlarmServiceClients();
                    // This client is closed once the call returns, like the one used by Send.
                    try
                    {
                        return al.SetEventProperties(saveEventsToDisk, neverDeleteEventsHistory, daysToKeepEvents, databaseConnection);
                    }
                    finally
                    {
                        al.Close();
                    }
                }
                else
                {
                    return AlarmsEditor.Util.AlarmsUtil.SetEventProperties(saveEventsToDisk, neverDeleteEventsHistory, daysToKeepEvents, databaseConnection);
                }
            }
        }

        #region GUARDAR/ELIMINAR ACCIONES DE EVENTOS
        [DrasaLin("bool SaveEvent(string docName, string alias, int type, int actionType , string actionValue, string parameter)", "ZentaDex_RENRIVANEvents_SaveEvent")]
        public static bool SaveEvent(string docName, string alias, int type, int actionType, string actionValue, string parameter)
        {
            // While the viewer is running, the event is saved through the events service.
            // Otherwise it is written through EventsUtil. type and actionType are plain ints
            // passed on unchanged, and their meaning is decided by the receiver.
            if (Kernel.Tag.ViewerTagManager.IsRunning)
            {
                Kernel.Clients.EventsServiceClient client = new Kernel.Clients.EventsServiceClient();
                return client.SaveEvent(docName, alias, type, actionType, actionValue, parameter);
            }
            else
            {
                return EventsUtil.SaveEvent(docName, alias, type, actionType, actionValue, parameter);
            }
        }

        [DrasaLin("bool RemoveEvent(string docName, string alias)", "ZentaDex_RENRIVANEvents_RemoveEvent")]
        public static bool RemoveEvent(string docName, string alias)
        {
            // Removal follows the same viewer-or-editor rule as saving. The returned bool comes
            // straight from whichever side handled the call.
            if (Kernel.Tag.ViewerTagManager.IsRunning)
            {
                Kernel.Clients.EventsServiceClient client = new Kernel.Clients.EventsServiceClient();
                return client.RemoveEvent(docName, alias);
            }
            else
            {
                return EventsUtil.RemoveEvent(docName, alias);
            }
        }
        #endregion


        #region OBTENER DATOS DE EVENTOS
        /// <summary>
        /// Obtener la lista de eventos del proyecto.
        /// </summary>
        /// <returns>Lista de alias de eventos.</returns>
        [DrasaLin("List<string> GetTriggerHeader(string docName)", "ZentaDex_RENRIVANEvents_GetTriggerHeader")]
        public static List<string> GetTriggerHeader(string docName)
        {
            // The list of trigger aliases for docName comes from the running service or from
            // EventsUtil, passed back as that side returns it.
            if (Kernel.Tag.ViewerTagManager.IsRunning)
            {
                Kernel.Clients.EventsServiceClient client = new Kernel.Clients.EventsServiceClient();
                return client.GetTriggerHeader(docName);
            }
            else
            {
                return EventsUtil.GetTriggerHeader(docName);
            }
        }

        [DrasaLin("List<string> GetTriggerInfo(string docName, string alias)", "ZentaDex_RENRIVANEvents_GetTriggerInfo")]
        public static List<string> GetTriggerInfo(string docName, string alias)
        {
            if (Kernel.Tag.ViewerTagManager.IsRunning)
            {
                Kernel.Clients.EventsServiceClient client = new Kernel.Clients.EventsServiceClient();
                return client.GetTriggerInfo(docName, alias);
            }
            else
            {
                return EventsUtil.GetTriggerInfo(docName, alias);
            }
        }

        [DrasaLin("bool GetTriggerStatus(string docName, string alias)", "ZentaDex_RENRIVANEvents_GetTriggerStatus")]
        public static bool GetTriggerStatus(string docName, string alias)
        {
            // The status is read from whichever side is active. In editor mode, it reflects what
            // EventsUtil reports for the saved project.
            if (Kernel.Tag.ViewerTagManager.IsRunning)
            {
                Kernel.Clients.EventsServiceClient client = new Kernel.Clients.EventsServiceClient();
                return client.GetTriggerStatus(docName, alias);
            }
            else
            {
                return EventsUtil.GetTriggerStatus(docName, alias);
            }
        }

        #endregion

        [DrasaLin("bool CreateTrigger(string docName)", "ZentaDex_RENRIVANEvents_CreateTrigger")]
        public static bool CreateTrigger(string docName)
        {
            // A trigger is created in the running viewer through the service, or in the project
            // through EventsUtil when the viewer is not running.
            if (Kernel.Tag.ViewerTagManager.IsRunning)
            {
                Kernel.Clients.EventsServiceClient client = new Kernel.Clients.EventsServiceClient();
                return client.CreateTrigger(docName);
            }
            else
            {
                return EventsUtil.CreateTrigger(docName);
            }
        }


        #endregion
    }
}
#pragma warning restore 162
