/*
 * Keeps every active client serviced by a background loop that, every five seconds, runs
 * ReadWriteTags once per client index, up to ten at a time. It also declares two plain holders:
 * MethodItem, a set of string fields plus a method kind, and TagMonitoredItem, which pairs a tag
 * with the subscription and monitored-item ids a client uses for it.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using ConfigSuite;
using Kernel;
using Kernel.Helper;
using Kernel.Helpers;
using Kernel.License;
using Kernel.Tag;
using Kernel.Tag.Types;
using Microsoft.Win32;

namespace LibUA
{
    public partial class SVClientUaWrapper
    {
        #region Method

        /// <summary>
        /// Takes an object so it can be started with a state argument, which must be a
        /// CancellationTokenSource; on any other input it returns at once, though the shared static
        /// keepAliveTimer has already been replaced.
        /// </summary>
        private static async Task RunAsync(object obj)
        {
            keepAliveTimer = new PeriodicTimer(TimeSpan.FromSeconds(5));
            CancellationTokenSource cancelToken = obj as CancellationTokenSource;
            if (cancelToken == null)
            {
                return;
            }

            // The loop ends when the timer is disposed (the wait returns false) or when
            // cancellation makes the wait throw, which happens outside the try and so leaves this
            // method.
            while (await keepAliveTimer.WaitForNextTickAsync(cancelToken.Token) == true)
            {
                // Any exception from one pass, including the AggregateException Parallel.For
                // raises, is discarded and the loop waits for the next tick.
                try
                {
                    if (cancelToken.Token.IsCancellationRequested == true)
                    {
                        break;
                    }

                    int startIndex = 0;
                    // Count is read on every tick, so clients added between ticks are picked up;
                    // with 25 clients, indices 0 to 24 run, at most ten at once.
                    int lastIndex = activeClients.Count;
                    // Parallel.For returns only when every index is done, so passes never overlap.
                    Parallel.For(startIndex, lastIndex, new ParallelOptions { MaxDegreeOfParallelism = 10 }, (index) => ReadWriteTags(index));
                }
                catch
                {
                }
            }
        }
        #endregion

    }

    /// <summary>
    /// Method item on server
    /// </summary>
    public class MethodItem
    {
        /// <summary>
        /// Name of this device/application
        /// </summary>
        private string unitName;
        public string Name
        {
            get { return unitName; }
            set
            {
                unitName = value;
            }
        }
        /// <summary>
        /// Description of this device/application
        /// </summary>
        private string description;
        public string Description
        {
            get { return description; }
            set
            {
                description = value;
            }
        }

        /// <summary>
        /// Type of this device/application
        /// </summary>
        private string type;
        public string Type
        {
            get { return type; }
            set
            {
                type = value;
            }
        }

        /// <summary>
        /// Type of this device/application
        /// </summary>
        private OpcUaMethodItemType methodType;
        public OpcUaMethodItemType MethodType
        {
            get { return methodType; }
            set
            {
                methodType = value;
            }
        }

        /// <summary>
        /// Value of this device/application
        /// </summary>
        private string unitValue;
        public string Value
        {
            get { return unitValue; }
            set
            {
                unitValue = value;
            }
        }
    }

    public class TagMonitoredItem : IDisposable
    {
        /// <summary>
        /// Tag mornitoring
        /// </summary>
        private ITag tag;
        public ITag Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        /// <summary>
        /// For client use
        /// </summary>
        private UInt32 subScriptionId;
        public UInt32 SubscriptionId
        {
            get { return subScriptionId; }
            set { subScriptionId = value; }
        }

        private UInt32 monitorIds;
        public UInt32 MonitorIds
        {
            get { return monitorIds; }
            set { monitorIds = value; }
        }

        public TagMonitoredItem(ITag tag)
        {
            this.Tag = tag;
        }

        /// <summary>
        /// Only clears the tag reference; the subscription and monitor ids keep their values.
        /// </summary>
        public void Dispose()
        {
            Tag = null;
        }
    }
}
