/*
 * Integration tests for the simulation and database engines. Each test writes a project with one
 * tag and loads it through TagManager.Init, then starts a real engine on its own thread. WaitFor
 * polls until the tag or the SQLite row shows the expected value. TagManager and the project paths
 * are static, so every test resets the tag database and deletes its folder in finally.
 */
using System.Data.SQLite;
using ConfigSuite.ProjectSettings;
using DatabaseEditor;
using DatabaseEngine;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Tag;
using SimulationEngine;
using Xunit;

namespace Suite.Tests
{
    public class SimulationDatabaseTests
    {
        /// <summary>
        /// These are the smallest project settings needed: initProjectSettings must succeed on this
        /// XML before any tag is created.
        /// </summary>
        private const string Prj =
            "<ProjectSettings xmlns=\"http://schemas.datacontract.org/2004/07/ConfigSuite.ProjectSettings\">" +
            "<DateFormat>yyyy-MM-dd</DateFormat>" +
            "<DateSeparator>-</DateSeparator>" +
            "<TimeFormat>HH:mm:ss</TimeFormat>" +
            "</ProjectSettings>";

        // A project in a temp folder with one tag Main/<name> of the given type and communication address.
        private static string NewProject(string folder, string name, EnumTagType type, string comm, Action<ITag> setup = null)
        {
            string dir = Directory.CreateTempSubdirectory(folder).FullName;
            string prj = Path.Combine(dir, "Demo.prj");
            File.WriteAllText(prj, Prj);
            // The settings must load before Paths.Project is set and before any TagManager is
            // built, because the tag file is saved under the project's paths.
            Assert.True(ProjectSettingsHandler.initProjectSettings(prj));
            Paths.Project = prj;

            TagManager main = new TagManager("Main");
            // The tag's communication address names the engine that serves it, for example
            // "Simulation" or "Database", followed by tab-separated fields.
            ITag tag = (ITag)new TagFactory().Create(type);
            tag.Comm.Value = comm;
            setup?.Invoke(tag);
            Assert.True(main.Add(name, tag));
            main.Save(false);
            // Reset drops the in-memory manager after the save, so a later TagManager.Init has to
            // read the tag back from Main.tg.
            TagManager.Reset();
            return dir;
        }

        private static void WaitFor(Func<bool> condition)
        {
            var watch = System.Diagnostics.Stopwatch.StartNew();
            // WaitFor gives up after 15 s without throwing, so each caller asserts the condition
            // again to get a failure.
            while (!condition() && watch.ElapsedMilliseconds < 15000)
                Thread.Sleep(50);
        }

        [Fact]
        public void SimEngineDrivesASimulatedTag()
        {
            // Linear signal from 0 to 100 over a 1000 ms period in 2 samples (one step every 500 ms).
            string dir = NewProject("simengine", "Ramp", EnumTagType.Float, "Simulation\tLinear:2\t1000",
                t => { ((ITagNumeric)t).MinValue.Value = 0.0; ((ITagNumeric)t).MaxValue.Value = 100.0; });
            var engine = new SimEngine();
            try
            {
                // Started as RunTimeManager starts it: listeners, tag database, then the engine thread.
                if (engine.ListensTagManagerChanges)
                    TagManager.AddListener(engine.ListenerRule);
                Assert.True(TagManager.Init(false, true));
                // The tag is named Ramp in the project and is looked up here as "@Ramp".
                ITag ramp = TagManager.GetITag("@Ramp");
                // The server part of the parsed address comes from the first tab-separated field,
                // "Simulation".
                Assert.Equal("Simulation", ramp.CommUri.Server);
                double start = ramp.Value.ValueReal;

                engine.Run(EngType.Threaded);
                Assert.True(engine.IsRunning);

                var seen = new HashSet<double>();
                // A set keeps only distinct values, so three entries mean the engine changed the
                // value at least twice after the start.
                WaitFor(() => { seen.Add(ramp.Value.ValueReal); return seen.Count >= 3; });
                Assert.True(seen.Count >= 3, "values seen: " + string.Join(", ", seen));
                Assert.All(seen, v => Assert.InRange(v, 0.0, 100.0));
            }
            finally
            {
                // The engine is stopped in finally so its thread cannot write into the next test's
                // tag database.
                engine.Stop();
                TagManager.Reset();
                Directory.Delete(dir, true);
            }

            // A linear ramp with return on a range that does not start at 0 (50 to 150, 10 steps each way) starts at
            // the minimum and turns back at the maximum.
            var tag = (ITagNumeric)new TagFactory().Create(EnumTagType.Float);
            tag.MinValue.Value = 50.0;
            tag.MaxValue.Value = 150.0;
            // This SimItem is driven directly, with no engine and no TagManager, so each
            // SimulateLinear call sets the tag value right away.
            var item = new SimItem(tag, new SimURI("Simulation\tLinear:2\t1000:1"), 0);
            item.SimulateLinear(1, 10);
            // Step 1 of 10 gives the minimum, 50, not 0.
            Assert.Equal(50.0, tag.Value.ValueReal);
            item.SimulateLinear(11, 10);
            // Step 11 is the first step of the way back and gives the maximum, 150.
            Assert.Equal(150.0, tag.Value.ValueReal);

            // Leaving RandomNumbers (600 ms, 20 samples) for Linear stores the defaults 10000 ms and 10 samples.
            var uri = new SimURI("Simulation\tRandomNumbers:20\t600");
            // Changing SimType replaces the frequency and sample count parsed from the address,
            // 600 and 20, with the Linear defaults.
            uri.SimType = SimulationType.Linear;
            Assert.Equal(10000, uri.Frequency);
            Assert.Equal(10, uri.Samples);
        }

        // Plant.db: query Levels reads table Levels (Id, Value) of a SQLite file.
        private static DBDocument NewDbDocument(string dbFile, Actions action)
        {
            var editor = new DBEditor();
            Directory.CreateDirectory(editor.Path);
            // The document comes from the editor's own factory and then gets the editor and file
            // path that Save needs.
            var doc = (DBDocument)editor.DocFactory.Create();
            doc.Editor = editor;
            doc.HasFile = true;
            // The file name gives the document name Plant, which the tag addresses
            // "Database\tPlant\tLevels/L1" point at. Levels is the query and L1 is the key; the
            // tests expect the L1 row's value in the tag.
            doc.Path = Path.Combine(editor.Path, "Plant.db");
            doc.SelectedProvider = DBProvider.SQLite;
            doc.ConnectionString = "Data Source=" + dbFile;
            doc.Action = action;
            var query = new DBQuery(doc) { Name = "Levels" };
            query.IsTableQuery = true;
            query.Table = "Levels";
            // Column 1 (Id) holds the key that is matched against L1, and column 2 (Value) holds
            // the tag's value.
            query.ConfigColumn1 = "Id";
            query.ConfigColumn2 = "Value";
            // The query is polled again and again, which is how a later UPDATE of the row reaches
            // the tag.
            query.PoolingRate = 200;
            doc.AddQuery(query);
            return doc;
        }

        private static void Sql(string dbFile, string sql, params (string, object)[] args)
        {
            // Each helper opens its own connection and disposes it at the end of the call. The
            // test keeps no connection open while the engine works on the same file.
            using var connection = new SQLiteConnection("Data Source=" + dbFile);
            connection.Open();
            using var command = new SQLiteCommand(sql, connection);
            foreach (var (name, value) in args)
                command.Parameters.AddWithValue(name, value);
            command.ExecuteNonQuery();
        }

        private static object Scalar(string dbFile, string sql, params (string, object)[] args)
        {
            using var connection = new SQLiteConnection("Data Source=" + dbFile);
            connection.Open();
            using var command = new SQLiteCommand(sql, connection);
            foreach (var (name, value) in args)
                command.Parameters.AddWithValue(name, value);
            // ExecuteScalar returns the first column of the first row. SQLite integers come back
            // as long, which is why callers convert with Convert.ToInt64.
            return command.ExecuteScalar();
        }

        [Fact]
        public void DBEngineFillsATagFromASQLiteQuery()
        {
            string dir = NewProject("dbengine", "Level", EnumTagType.Integer, "Database\tPlant\tLevels/L1");
            string dbFile = Path.Combine(dir, "plant.sqlite");
            Sql(dbFile, "CREATE TABLE Levels (Id TEXT PRIMARY KEY, Value INTEGER)");
            // The two rows let the tests check that only the L1 row is read or written and that L2
            // is left alone.
            Sql(dbFile, "INSERT INTO Levels (Id, Value) VALUES (@id, @value)", ("@id", "L1"), ("@value", 42));
            Sql(dbFile, "INSERT INTO Levels (Id, Value) VALUES (@id, @value)", ("@id", "L2"), ("@value", 7));
            var engine = new DBEngine();
            try
            {
                if (engine.ListensTagManagerChanges)
                    TagManager.AddListener(engine.ListenerRule);
                Assert.True(TagManager.Init(false, true));
                var doc = NewDbDocument(dbFile, Actions.Read);
                doc.Save();

                engine.Run(EngType.Threaded);
                Assert.True(engine.IsRunning);

                ITag level = TagManager.GetITag("@Level");
                // The engine starts with the row at 42, so the tag must reach 42 from the first
                // poll.
                WaitFor(() => level.Value.ValueInt == 42);
                Assert.Equal(42, level.Value.ValueInt);

                // A later change of the row reaches the tag at the next poll.
                Sql(dbFile, "UPDATE Levels SET Value = @value WHERE Id = @id", ("@value", 55), ("@id", "L1"));
                WaitFor(() => level.Value.ValueInt == 55);
                Assert.Equal(55, level.Value.ValueInt);

                // Started again with the document linked to a connection as the connections dialog stores it (eight values).
                engine.Stop();
                // The list has the eight values that the connections dialog stores, and its key
                // "Plant" is the name set as the document's ConnectionItem next.
                ProjectSettingsHandler.DataBaseConnections = new Dictionary<string, List<string>> { ["Plant"] = new List<string> { "Data Source=" + dbFile, "SQLite", "System.Data.SQLite", "false", "Demo", "true", "", "" } };
                doc.ConnectionItem = "Plant";
                doc.Save();
                Sql(dbFile, "UPDATE Levels SET Value = @value WHERE Id = @id", ("@value", 66), ("@id", "L1"));
                // The row changed while the engine was stopped, so 66 can only come from the new
                // run reading through the named connection.
                engine.Run(EngType.Threaded);
                WaitFor(() => level.Value.ValueInt == 66);
                Assert.Equal(66, level.Value.ValueInt);

                // Started again with the document switched off: the engine runs without it.
                engine.Stop();
                // Enable holds logic text, and here it is the literal FALSE. Run must still start
                // with no active document.
                doc.Enable = "FALSE";
                doc.Save();
                engine.Run(EngType.Threaded);
                Assert.True(engine.IsRunning);
            }
            finally
            {
                engine.Stop();
                TagManager.Reset();
                // System.Data.SQLite keeps closed connections in a pool, and a pooled connection
                // can keep the file open. Clearing the pool lets the folder be deleted.
                SQLiteConnection.ClearAllPools();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void DBDocumentValidationCompilesItsEnableLogic()
        {
            string dir = NewProject("dbvalidate", "Level", EnumTagType.Integer, "Database\tPlant\tLevels/L1");
            try
            {
                Assert.True(TagManager.Init(false, true));
                // The database file is never created here, because validation of the enable logic
                // alone is under test.
                var doc = NewDbDocument(Path.Combine(dir, "plant.sqlite"), Actions.Read);

                // The non-detailed validation compiles the enable logic and reports what does not compile.
                doc.Enable = "1 +";
                var errors = new List<Kernel.Messages.MessageData>();
                // A bare "1 +" cannot compile, so Validate returns false and fills the list passed
                // by ref.
                Assert.False(doc.Validate(ref errors, false));
                Assert.NotEmpty(errors);
            }
            finally
            {
                TagManager.Reset();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void DBEngineWritesATagChangeToItsRow()
        {
            string dir = NewProject("dbwrite", "Level", EnumTagType.Integer, "Database\tPlant\tLevels/L1");
            string dbFile = Path.Combine(dir, "plant.sqlite");
            Sql(dbFile, "CREATE TABLE Levels (Id TEXT PRIMARY KEY, Value INTEGER)");
            Sql(dbFile, "INSERT INTO Levels (Id, Value) VALUES (@id, @value)", ("@id", "L1"), ("@value", 1));
            Sql(dbFile, "INSERT INTO Levels (Id, Value) VALUES (@id, @value)", ("@id", "L2"), ("@value", 2));
            var engine = new DBEngine();
            try
            {
                if (engine.ListensTagManagerChanges)
                    TagManager.AddListener(engine.ListenerRule);
                Assert.True(TagManager.Init(false, true));
                NewDbDocument(dbFile, Actions.Write).Save();

                engine.Run(EngType.Threaded);
                Assert.True(engine.IsRunning);
                // The first pass of the engine after the connection opens; changes before it are not written.
                Thread.Sleep(1000);

                // The value goes in through a tag property, which is the change the engine's
                // listener picks up and writes to row L1.
                TagManager.ChangeTagProperty("Main/Level.Value", 77);
                WaitFor(() => Convert.ToInt64(Scalar(dbFile, "SELECT Value FROM Levels WHERE Id = @id", ("@id", "L1"))) == 77);
                Assert.Equal(77L, Convert.ToInt64(Scalar(dbFile, "SELECT Value FROM Levels WHERE Id = @id", ("@id", "L1"))));
                // Only the row of the tag's key changes.
                Assert.Equal(2L, Convert.ToInt64(Scalar(dbFile, "SELECT Value FROM Levels WHERE Id = @id", ("@id", "L2"))));
            }
            finally
            {
                engine.Stop();
                TagManager.Reset();
                SQLiteConnection.ClearAllPools();
                Directory.Delete(dir, true);
            }
        }
    }
}
