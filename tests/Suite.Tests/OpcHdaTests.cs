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

            // 041's OpcHdaClient registers its data-change handler again on every reconnect: the helper keeps one
            // subscription, which the asynchronous reads answer once and which is gone after UnregisterDataChanged.
            var counter = new DataChangeCounter();
            MethodInfo handler = typeof(DataChangeCounter).GetMethod(nameof(DataChangeCounter.OnDataChanged));
            helper.RegisterDataChanged(handler, counter);
            helper.RegisterDataChanged(handler, counter);

            result = helper.ReadRaw(7, now.AddMinutes(-3), now, 0, false, server, out int cancelId, out errors);
            Assert.Equal(0, result);
            Assert.True(counter.Called.Wait(5000));
            Thread.Sleep(300);
            Assert.Equal(1, counter.Calls);

            helper.UnregisterDataChanged();
            result = helper.ReadRaw(8, now.AddMinutes(-3), now, 0, false, server, out cancelId, out errors);
            Assert.Equal(0, result);
            Thread.Sleep(300);
            Assert.Equal(1, counter.Calls);

            Assert.True((bool)helper.Disconnect());
        }

        // A copy of an entry (the editor's copy/paste) asks for the data the same way as the entry.
        [Fact]
        public void OpcHdaItemCloneKeepsTheResampleInterval()
        {
            string editor = (string)AppContext.GetData("Suite.Tests.OpcHdaEditorAssembly");
            dynamic item = Activator.CreateInstance(Assembly.LoadFrom(editor).GetType("OPCHDAClientEditor.OPCHDAKernel.OPCHDAItemProperties", true));
            item.Tag = "Line1.Level";
            item.ItemType = "Average";
            item.ResampleInterval = 500;

            dynamic clone = ((ICloneable)item).Clone();

            Assert.Equal("Line1.Level", (string)clone.Tag);
            Assert.Equal(500, (int)clone.ResampleInterval);
        }

        private sealed class DataChangeCounter
        {
            private int calls;
            public readonly SemaphoreSlim Called = new SemaphoreSlim(0);
            public int Calls => Volatile.Read(ref calls);

            public void OnDataChanged(int transactionID, object[] hdaValues)
            {
                Interlocked.Increment(ref calls);
                Called.Release();
            }
        }
    }
}
