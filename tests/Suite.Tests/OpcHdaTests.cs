using System.Reflection;
using Xunit;

namespace Suite.Tests
{
    public class OpcHdaTests
    {
        // 043's OpcHdaDllHelper (built with the Windows editor, loaded from its folder) reaches the OPC HDA bridge
        // SvOpcHDA.dll of the install folder, as the OPC HDA engine and editor do.
        [Fact]
        public void OpcHdaDllHelperWritesValuesOfAnItemAndReadsThemBackByTimeRange()
        {
            string editor = (string)AppContext.GetData("Suite.Tests.OpcHdaEditorAssembly");
            dynamic helper = Activator.CreateInstance(Assembly.LoadFrom(editor).GetType("OPCHDAClientEditor.OpcHdaDllHelper", true));

            Assert.Equal("", (string)helper.Connect("localhost", "Plant.Historian"));
            Assert.True((bool)helper.IsConnected());
            int result = helper.GetItemHandles(new[] { "Line1.Level" }, new[] { 1 }, out int[] server, out int[] errors);
            Assert.Equal(0, result);
            Assert.Equal(new[] { 0 }, errors);

            DateTime now = DateTime.Now;
            DateTime first = now.AddMinutes(-2), second = now.AddMinutes(-1);
            foreach (var (time, value) in new[] { (first, 11.5), (second, 12.5) })
            {
                result = helper.InsertReplace(server, new[] { time }, new object[] { value }, new[] { 192 }, out errors);
                Assert.Equal(0, result);
            }

            // Read back by time range: both values, then only the second.
            result = helper.ReadRaw(now.AddMinutes(-3), now, 0, false, server, out object[] values, out errors);
            Assert.Equal(0, result);
            var item = (object[])values[0];
            Assert.Equal(new object[] { 11.5, 12.5 }, (object[])item[0]);
            Assert.Equal(new[] { first, second }, ((DateTime[])item[1]).Select(t => t.ToLocalTime()));

            result = helper.ReadRaw(now.AddSeconds(-90), now, 0, false, server, out values, out errors);
            Assert.Equal(0, result);
            Assert.Equal(new object[] { 12.5 }, (object[])((object[])values[0])[0]);

            Assert.True((bool)helper.Disconnect());
        }
    }
}
