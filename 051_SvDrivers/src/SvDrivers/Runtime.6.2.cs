/*
 * On a thread-pool task, under syncLock, stores the auto-read interval and, unless readOnScreen is
 * true, initializes a tag for each item with a non-empty address.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using libplctag;
using libplctag.DataTypes;
using static libplctag.Tag;

namespace SvDrivers
{
    public partial class Runtime
    {
        public async Task DriverLogicAsync(List<DriverItem> items, int autoReadInterval, bool readOnScreen)
        {
            await Task.Run(() =>
            {
                lock (syncLock)
                {
                    // A null list returns before the interval is stored, keeping the previous one.
                    if (items == null)
                    {
                        return;
                    }
                    //Set autoRead Interval
                    this.autoReadIntervalMs = (int)autoReadInterval;
                    // The interval is updated even when readOnScreen skips tag setup.
                    if (readOnScreen)
                    {
                        return;
                    }
                    foreach (DriverItem item in items)
                    {
                        // Checked per item, so disabling mid-loop skips the remaining items.
                        if (this.isDisabled)
                        {
                            return;
                        }
                        if (!(string.IsNullOrEmpty(item.Address)))
                        {
                            this.EnsureTagInitialized(item, true);
                        }
                    }
                }
                return;
            });
        }
    }
}
