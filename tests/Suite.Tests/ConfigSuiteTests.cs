/*
 * Three tests run against the static project settings. The first loads a .prj file and checks read
 * members, derived values and defaults for absent members. It then checks that a setter survives a
 * reload and that runtime log source flags filter messages. The second checks formatted string
 * table texts, and the third checks that an inserted AutomaticOPCServerInit element is read.
 * Settings and message hooks are static and shared by the whole test process, so each change is
 * undone in a finally block.
 */
using ConfigSuite.Configuration;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Kernel.Messages;
using Xunit;

namespace Suite.Tests
{
    public class ConfigSuiteTests
    {
        // DataContract XML as the runtime reads it from <Name>.prj (elements in member order).
        private const string Prj =
            "<ProjectSettings xmlns=\"http://schemas.datacontract.org/2004/07/ConfigSuite.ProjectSettings\">" +
            "<DateFormat>yyyy-MM-dd</DateFormat>" +
            "<DateSeparator>-</DateSeparator>" +
            "<KernelMinVerion>4.1.0.0</KernelMinVerion>" +
            "<Port>5005</Port>" +
            "<StartupScreen>Main</StartupScreen>" +
            "<TimeFormat>HH:mm:ss</TimeFormat>" +
            "<WebPort>9003</WebPort>" +
            "</ProjectSettings>";

        [Fact]
        public void InitProjectSettings_ReadsPrjAndKeepsSavedChanges()
        {
            // The "N" format gives 32 hex digits without hyphens, so every run gets a folder of
            // its own.
            string dir = Path.Combine(Path.GetTempPath(), "ConfigSuiteTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string prj = Path.Combine(dir, "Demo.prj");
            File.WriteAllText(prj, Prj);
            // The flag is static and seen by other tests, so its value is kept here and put back
            // in the outer finally.
            bool logAll = ProjectSettingsHandler.RuntimeLoggerSourceAll;
            try
            {
                Assert.True(ProjectSettingsHandler.initProjectSettings(prj));
                Assert.Equal(prj, ProjectSettingsHandler.ProjectSettingsPath);
                Assert.Equal("Main", ProjectSettingsHandler.StartupScreen);
                Assert.Equal(5005, ProjectSettingsHandler.Port);
                // The file's Port of 5005 is expected here as well, so loading the settings must
                // also feed this static.
                Assert.Equal(5005, SmartViewPorts.GrpcServerPort);
                Assert.Equal("4.1.0.0", ConfigSuite.Configuration.Version.PhiSuiteOldVersion);
                // Worked example: DateFormat "yyyy-MM-dd", then a space, then TimeFormat
                // "HH:mm:ss" with ".fff" appended gives "yyyy-MM-dd HH:mm:ss.fff".
                Assert.Equal("yyyy-MM-dd HH:mm:ss.fff", ProjectSettingsHandler.DateFormat + " " + ProjectSettingsHandler.TimeFormatWithMillisecond);
                // Members the file does not hold get their defaults.
                Assert.True(ProjectSettingsHandler.IsFullScreen);
                Assert.Equal(60, ProjectSettingsHandler.TimeoutWebViewer);

                // A setter saves the file; loading it again gives the new value.
                ProjectSettingsHandler.WebPort = 9010;
                // The reload reads back the file the setter wrote. StartupScreen still reading
                // "Main" shows that the save kept the other members, not just WebPort.
                Assert.True(ProjectSettingsHandler.initProjectSettings(prj));
                Assert.Equal(9010, ProjectSettingsHandler.WebPort);
                Assert.Equal("Main", ProjectSettingsHandler.StartupScreen);

                // Logging everything, then only the driver: a security message is no longer logged.
                var log = new List<string>();
                // The list is locked both when filled and when asserted, so a handler call on
                // another thread cannot race the check.
                MessageData.RuntimeMessage onLog = m => { lock (log) log.Add(m.m_sMessage); };
                MessageData.RegisterOnRuntimeMessage(onLog);
                try
                {
                    // Both flags end true, yet only the driver message is expected, so setting the
                    // driver source after "all" narrows logging to that one source.
                    ProjectSettingsHandler.RuntimeLoggerSourceAll = true;
                    ProjectSettingsHandler.RuntimeLoggerSourceDriver = true;
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.Driver, "driver");
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.Security, "security");
                    lock (log) Assert.Equal(new[] { "driver" }, log);
                }
                finally
                {
                    // Unregistering in finally keeps this handler from collecting messages logged
                    // by later tests.
                    MessageData.UnregisterOnRuntimeMessage(onLog);
                    ProjectSettingsHandler.RuntimeLoggerSourceDriver = false;
                }
            }
            finally
            {
                ProjectSettingsHandler.RuntimeLoggerSourceAll = logAll;
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void StringTable_FormatStringsOfTheRuntime()
        {
            // As RunTimeManager formats them (100_SharedRunTimeLibrary).
            Assert.Equal("The web port 9003 is being used by another application.",
                string.Format(StringTable.WebPort_PortAreadyInUse, 9003));
            // "Tunneling" fills the text's placeholder. The next assertion passes "Database" yet
            // expects a text without it, because string.Format ignores an argument the format
            // never references.
            Assert.Equal("Starting engines: Tunneling...",
                string.Format(StringTable.RuntimeSplash_StartingEngines, "Tunneling"));
            // A text whose designer comment is in Portuguese (as the database engine logs its start).
            Assert.Equal("Starting Engine...", string.Format(StringTable.StartingEngine, "Database"));
        }

        [Fact]
        public void InitProjectSettings_ReadsTheOpcServersAutomaticStart()
        {
            string dir = Directory.CreateTempSubdirectory("autoopc").FullName;
            string prj = Path.Combine(dir, "Demo.prj");
            // The element is inserted before DateFormat so the elements stay in member order, with
            // AutomaticOPCServerInit sorting ahead of DateFormat.
            File.WriteAllText(prj, Prj.Replace("<DateFormat>", "<AutomaticOPCServerInit>true</AutomaticOPCServerInit><DateFormat>"));
            try
            {
                // RunTimeManager starts the OPC server when the project asks for it.
                Assert.True(ProjectSettingsHandler.initProjectSettings(prj));
                Assert.True(ProjectSettingsHandler.AutomaticOPCServerInit);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
