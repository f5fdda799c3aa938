/*
 * Marks driver items finished by storing a status, clearing their values and handing each to the
 * read or write callback, which is skipped when unassigned. A separate lookup maps PLC type names
 * to byte sizes.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Reflection.Emit;
using System.Security;
using System.Net.Sockets;
using System.Net.NetworkInformation;

using TwinCAT;
using TwinCAT.Ads;
using TwinCAT.Ads.TypeSystem;


using TwinCAT.TypeSystem;

namespace SvDrivers
{
public partial class Runtime
{
    /// <summary>
    /// Single-item form of NotifyItemsCompleted; a null item is ignored.
    /// </summary>
    private void NotifyItemCompleted(DriverItem item, int status, bool isRead)
    {
if (item != null)
{
item.Status = status;
// Values are cleared before the callback runs, so handlers see the status but no data.
item.Values = null;
if (isRead)
{
onReadFinish?.Invoke(item);
}
else
{
onWriteFinish?.Invoke(item);
}
}

    }

    private void NotifyItemsCompleted(List<DriverItem> items, int status, bool isRead)
    {
        if (items != null)
        {
            // Items are notified in list order; a null list is ignored.
            foreach (DriverItem item in items)
            {
                item.Status = status;
                item.Values = null;
                if (isRead)
                {
                    onReadFinish?.Invoke(item);
                }
                else
                {
                    onWriteFinish?.Invoke(item);
                }
            }
        }
    }

/// <summary>
/// Matching is exact and case-sensitive, so "real" and null both return 1.
/// </summary>
public int GetVarSize(string item)
{
    if (item == null)
    {
        return 1;
    }
    if (item == "REAL")
    {
        return 4;
    }
    if (item == "LREAL")
    {
        return 8;
    }
    if (item == "BOOL" || item == "USINT" || item == "SINT"
        || item == "BYTE")
    {
        return 1;
    }
    if (item == "UINT" || item == "INT" || item == "WORD")
    {
        return 2;
    }
    if (item == "DINT" || item == "UDINT" || item == "DATE" || item == "TIME" || item == "DATE_TIME" || item == "DWORD" || item == "TIME_OF_DAY")
    {
        return 4;
    }
    if (item == "LINT" || item == "ULINT" || item == "LWORD")
    {
        return 8;
    }
    if (item == "STRING")
    {
        // Example: "STRING" yields 81, "LREAL" yields 8.
        return 81;
    }
    else
    {
        return 1;
    }
}
}
}
