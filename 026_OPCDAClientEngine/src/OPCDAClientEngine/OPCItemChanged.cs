/*
 * Holds a snapshot of one item change: the value, quality, timestamp and error code are set once
 * in the constructor. Read-only public properties expose them, each backed by a private
 * auto-property.
 */
using System;
using Kernel;
using Kernel.Tag;

namespace OPCDAClientEngine
{
    public class OPCItemChanged : IDisposable
    {
        public OPCItemChanged(object dataValue, short quality, long timestamp, int error)
        {
            this.sVariant = dataValue;
            this.quality = quality;
            this.timestamp = timestamp;
            this.error = error;
        }

        #region Properties
        private object sVariant { set; get; }
        public object DataValue { get { return this.sVariant; } }

        private short quality { set; get; }
        public short Quality { get { return this.quality; } }

        private long timestamp { set; get; }
        public long Timestamp { get { return this.timestamp; } }

        private int error { set; get; }
        public int Errorint { get { return this.error; } }
        #endregion

        #region Dispose
        public void Dispose()
        {
            // Only the value reference is released here, so Quality, Timestamp and Errorint keep
            // their numbers after Dispose.
            sVariant = null;
        }
        #endregion
    }
}
