/*
 * Checks that an event the alarms engine has saved to disk comes back through the
 * Tag/getEventHistoryItems endpoint after the engine reloads.
 */
using System.Net;
using ConfigSuite.ProjectSettings;
using Kernel.Alarm;
using Kernel.Engine;
using Xunit;

namespace Suite.Tests
{
    public partial class WebApiTests
    {
        // Tag/getEventHistoryItems: an event the alarms engine wrote to its .EV file still comes back after the engine
        // reloads (as after an alarms document saved while the runtime runs).
        [Fact]
        public void EventHistory_ComesBackAfterTheAlarmsEngineReloads()
        {
            var engine = new AlarmsEngine.AEngine();
            WithPlantEngine(engine, client =>
            {
                // Saving events to disk is switched on before the event is raised, so OnEvent
                // writes it to the .EV file.
                ProjectSettingsHandler.CurrentProjectSetting.SaveEventsToDisk = true;
                engine.EventsManager.OnEvent(new EventItem { EventTime = DateTime.Now.AddSeconds(-1), MessageString = "Pump 1 started", GroupString = "Plant", PriorityInt = 1 });

                // The restart is requested by engine name. The test then waits until ReloadPending
                // clears and gives the reloaded engine a further 500 ms.
                AbstractEngine.OnRestartEngine(engine.EngineName);
                Poll(() => !engine.ReloadPending);
                Thread.Sleep(500);

                Newtonsoft.Json.Linq.JArray items = new Newtonsoft.Json.Linq.JArray();
                // The request is repeated until the reply holds at least one item, because the
                // reloaded engine may not return the event right away.
                Poll(() =>
                {
                    HttpResponseMessage reply = Post(client, "Tag/getEventHistoryItems", "{}");
                    Assert.Equal(HttpStatusCode.OK, reply.StatusCode);
                    items = Newtonsoft.Json.Linq.JArray.Parse(Body(reply));
                    return items.Count > 0;
                });
                Assert.Equal("Pump 1 started", (string)Assert.Single(items)["Message"]);
            });
        }
    }
}
