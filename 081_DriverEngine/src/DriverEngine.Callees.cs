using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using DriverEditor;
using Kernel.Engine;
using Kernel.Tag;

namespace DriverEngine
{
    /// <summary>
    /// Members the engine's pieces call but that no piece declares, written from their callers (003 is the Windows copy
    /// of Write).
    /// </summary>
    public partial class DriverEngine : AbstractEngine
    {
        /// <summary>
        /// Reads the items of the document through the driver's ReadWrite(Configuration, List&lt;DriverItem&gt;)
        /// (drivers whose JSON definition sets isReadWriteGrouped).
        /// </summary>
        private void ReadWithReadWriteMethod(DriverDocument doc, DriverExternDll dll, MethodInfo readWriteMethod)
        {
            if (!dll.DriverItemsDic.TryGetValue(doc, out List<object> items) || items.Count == 0)
                return;

            Type listType = readWriteMethod.GetParameters()[1].ParameterType;
            IList list = (IList)Activator.CreateInstance(listType);
            foreach (object item in items)
                list.Add(item);

            readWriteMethod.Invoke(dll.RuntimeInstance, new[] { dll.ConfigurationInstance[doc.Name], list });
        }

        /// <summary>
        /// The tags (or tag managers) a driver item serves.
        /// </summary>
        private List<ITagComm> GetCommunicationItems(object item, DriverDocument document)
        {
            List<ITagComm> result = new List<ITagComm>();
            if (tagsByObject.TryGetValue(item, out List<ITag> tags))
                result.AddRange(tags);
            else if (TagManagersByItem.TryGetValue(item, out List<TagManager> managers))
                result.AddRange(System.Linq.Enumerable.Cast<ITagComm>(managers));
            return result;
        }

        /// <summary>
        /// Writes every driver item of the document.
        /// </summary>
        public void Write(DriverDocument doc)
        {
            if (doc == null || externDlls == null)
                return;
            if (!externDlls.TryGetValue(doc.GetDriverKey(), out DriverExternDll externDll))
                return;
            if (externDll.RuntimeInstance == null || externDll.DriverItemsDic == null)
                return;
            if (!externDll.DriverItemsDic.TryGetValue(doc, out List<object> items))
                return;
            List<object> all = new List<object>(items);
            MarkWriteRequested(all);
            Task.Run(() => WriteThread(doc, all, null));
        }

        /// <summary>
        /// Writes one driver item (singleTagName names the changed tag, or is null for the whole item).
        /// </summary>
        public void Write(DriverDocument doc, object driverItem, string singleTagName)
        {
            List<object> items = new List<object> { driverItem };
            MarkWriteRequested(items);
            Task.Run(() => WriteThread(doc, items, singleTagName));
        }

        /// <summary>
        /// Marks the items as being written before the write task starts (WriteFinishEvent or a new connect clears
        /// the mark): until then reads skip them and a read that finishes does not put the device's older value
        /// back into the tags, which WriteThread would then send instead of the new one.
        /// </summary>
        private void MarkWriteRequested(List<object> items)
        {
            lock (ChangeTimes)
            {
                foreach (object item in items)
                    WriteRequestTimes[item] = DateTime.Now;
            }
        }

        /// <summary>
        /// Applies one value a driver read to its tag (Driver_ReadFinishEvent), on a pool task.
        /// </summary>
        private sealed class AsyncRunner
        {
            public DriverEngine Engine;
            public ITag Tag;
            public object Argument;
            public bool Option;

            public Task RunAsync()
            {
                return Engine.WriteTagAsync(Tag, Argument, Engine.EngineInfo, Option, true);
            }
        }

        /// <summary>
        /// Reads one driver document on its own thread (Read).
        /// </summary>
        private sealed class ReadLoopRunner
        {
            public DriverEngine Engine;
            public DriverDocument Document;

            public void ReadLoop()
            {
                Engine.ReadThread(Document);
            }
        }
    }
}
