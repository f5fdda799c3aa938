/*
 * Runs the driver engine against a loopback TCP echo server, with one TxRx tag saved to the tag
 * database and a driver document aimed at the echo server's port. Once the server has received
 * bytes, the tag is deleted while the engine runs. The byte count is then sampled after one second
 * and again two seconds later, and equal counts show that sending stopped. The finally block stops
 * the engine, waits for its read loop, resets the tag database and removes the folder.
 */
using System.Net;
using ConfigSuite.ProjectSettings;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Tag;
using Xunit;

namespace Suite.Tests
{
    public class DriverRemovalTests
    {
        // A driver tag deleted while the runtime runs leaves its driver: the TxRx driver stops sending its Tx step.
        [Fact]
        public void DeletedDriverTagIsNoLongerSentToTheDevice()
        {
            // The echo server's tasks add to this counter with Interlocked, and the test reads it
            // with Volatile.Read.
            int received = 0;
            var echo = DriverTests.StartEcho(n => Interlocked.Add(ref received, n));
            // The listener was bound to port 0, so the operating system's chosen port is read back
            // here for the driver document.
            int port = ((IPEndPoint)echo.LocalEndpoint).Port;

            string dir = Directory.CreateTempSubdirectory("driverremoval").FullName;
            var engine = new DriverEngine.DriverEngine();
            try
            {
                string prj = Path.Combine(dir, "Demo.prj");
                // The settings element is empty, so no members are given in the file.
                File.WriteAllText(prj, "<ProjectSettings xmlns=\"http://schemas.datacontract.org/2004/07/ConfigSuite.ProjectSettings\"/>");
                Assert.True(ProjectSettingsHandler.initProjectSettings(prj));
                Paths.Project = prj;
                TagManager main = new TagManager("Main");
                DriverTests.NewTag(main, new TagFactory(), "TxOut", "TxRx/Echo", "1¨Tx(Send)¨String(ASCII)¨5");
                main.Save(false);
                TagManager.Reset();
                DriverTests.SaveDocument(new DriverEditor.DriverEditor(), "TxRx", "Echo",
                    ("Type", "TCP/IP"), ("Ip", "127.0.0.1"), ("Port", port.ToString()), ("Timeout", "300"));

                // The listener is added before Init and Run so the engine is told of the later
                // deletion.
                if (engine.ListensTagManagerChanges)
                    TagManager.AddListener(engine.ListenerRule);
                Assert.True(TagManager.Init(false, true));
                TagManager.ChangeTagProperty("Main/TxOut.Value", "HELLO");
                engine.Run(EngType.Threaded);
                // WaitFor returns silently on timeout, so the assertion after it is what fails the
                // test when nothing arrives.
                DriverTests.WaitFor(() => Volatile.Read(ref received) > 0);
                Assert.True(Volatile.Read(ref received) > 0);

                Assert.True(TagManager.DeleteTag("@TxOut"));
                // The pause lets a send already under way land before the baseline count is taken.
                Thread.Sleep(1000);
                int afterDelete = Volatile.Read(ref received);
                Thread.Sleep(2000);
                Assert.Equal(afterDelete, Volatile.Read(ref received));
            }
            finally
            {
                engine.Stop();
                // The engine's read loop finishes its current pass after Stop, so the pause lets
                // it end before the tag database is reset.
                Thread.Sleep(2000);
                TagManager.Reset();
                echo.Stop();
                Directory.Delete(dir, true);
            }
        }
    }
}
