/*
 * Loads the Siemens-TIA-TLS driver assembly from the install folder by reflection and browses the
 * PLC tag tree that its runtime builds after connecting. Before loading, the test writes a symbols
 * file whose lines each hold a host, a dotted symbol, a type, an address and sometimes a value.
 * The tree is read from the named roots down through each node's Id, and the checks cover both the
 * nesting and the dotted Address strings. The finally block disconnects the runtime, then deletes
 * the symbols file and the cache file the driver writes during the browse.
 */
using System.Collections;
using System.Reflection;
using Kernel.Helpers;
using Xunit;

namespace Suite.Tests
{
    // The tag-integration dialog's browse of an S7-1200/1500 (034 TagIntegrationDlg): the driver made from its assembly in
    // the install folder, connected with the document's properties, asked for the tree roots and each node's children.
    public class DriversS7PlusBrowseTests
    {
        /// <summary>
        /// Every symbols line starts with this host, and the cache file name uses it with dots
        /// turned into underscores (127_0_0_38).
        /// </summary>
        private const string Host = "127.0.0.38";

        /// <summary>
        /// Nodes are instances of types from the driver assembly, so their properties are read by
        /// name.
        /// </summary>
        private static string Text(object node, string property) => (string)node.GetType().GetProperty(property).GetValue(node);

        [Fact]
        public void TreeOfThePlcHoldsItsBlocksAreasAndStructures()
        {
            // The file has to exist before Connect so that the driver finds these symbols when it
            // browses.
            string symbols = Path.Combine(AppContext.BaseDirectory, "S7CommPlusDriver.symbols");
            File.WriteAllText(symbols, string.Join("\n",
                Host + ";DB1.Counter;INT;8A0E0001.A;7",
                Host + ";DB1.Speed;REAL;8A0E0001.B;1.5",
                Host + ";DB1.Motor.Current;REAL;8A0E0001.C.1",
                Host + ";DB1.MArea.Speed;REAL;8A0E0001.D.1",
                Host + ";IArea.Start;BOOL;50.A",
                Host + ";QArea.Pump;BOOL;51.A",
                Host + ";MArea.Level;INT;52.A") + "\n");
            Assembly driver = Assembly.LoadFile(Path.Combine(Paths.InstallPath, "SvDriverSiemens-TIA-TLSLnx.dll"));
            object runtime = driver.CreateInstance("SvDrivers.Runtime");
            try
            {
                object config = driver.CreateInstance("SvDrivers.Configuration");
                // Timeout is boxed as an int because PropertyInfo.SetValue does no type
                // conversion.
                foreach (var (name, value) in new (string, object)[] { ("IP", Host), ("User", ""), ("Password", ""), ("Timeout", 500) })
                    config.GetType().GetProperty(name).SetValue(config, value);
                // Connect must return 0; Convert.ToInt32 accepts whichever integer type the driver
                // returns.
                Assert.Equal(0, Convert.ToInt32(runtime.GetType().GetMethod("Connect").Invoke(runtime, new[] { config })));

                // The string parameter list chooses the overload that takes a node Id.
                MethodInfo children = runtime.GetType().GetMethod("GetPLCTagTreeChildren", new[] { typeof(string) });
                List<object> Children(object node) => ((IEnumerable)children.Invoke(runtime, new object[] { Text(node, "Id") })).Cast<object>().ToList();
                List<object> roots = ((IEnumerable)runtime.GetType().GetMethod("GetPLCTagTreeRoots").Invoke(runtime, null)).Cast<object>().ToList();
                // Single throws unless exactly one root has the given name.
                object Root(string name) => roots.Single(n => Text(n, "Name") == name);

                // All four DB1 lines fall under a single DB1 node in Blocks.
                object db1 = Assert.Single(Children(Root("Blocks")));
                Assert.Equal("DB1", Text(db1, "Name"));
                List<object> members = Children(db1);
                // The children are expected in the same order as the lines of the symbols file.
                Assert.Equal(new[] { "Counter", "Speed", "Motor", "MArea" }, members.Select(n => Text(n, "Name")));
                Assert.Equal("Blocks.DB1.Counter", Text(members[0], "Address"));
                object current = Assert.Single(Children(members[2]));
                Assert.Equal("Blocks.DB1.Motor.Current", Text(current, "Address"));
                // A member named like an area marker stays a block member.
                Assert.Equal("Blocks.DB1.MArea.Speed", Text(Assert.Single(Children(members[3])), "Address"));

                // The IArea, QArea and MArea lines appear under the Inputs, Outputs and Markers
                // roots, with Tags.Table addresses.
                Assert.Equal("Tags.Table.Start", Text(Assert.Single(Children(Root("Inputs"))), "Address"));
                Assert.Equal("Tags.Table.Pump", Text(Assert.Single(Children(Root("Outputs"))), "Address"));
                Assert.Equal("Tags.Table.Level", Text(Assert.Single(Children(Root("Markers"))), "Address"));
            }
            finally
            {
                // The null-conditional call is skipped when the runtime type has no Disconnect.
                runtime.GetType().GetMethod("Disconnect")?.Invoke(runtime, null);
                File.Delete(symbols);
                // The driver keeps the symbols it browsed in its cache file in the working folder.
                File.Delete("TlsPoints" + Host.Replace('.', '_') + "_TLS.json");
            }
        }
    }
}
