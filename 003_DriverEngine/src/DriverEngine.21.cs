/*
 * Runs a document driver's blocking Read through Task.Run so callers can await it off the calling
 * thread.
 */
using System.Threading.Tasks;
using Kernel.Engine;

namespace DriverEngine;

public partial class DriverEngine : AbstractEngine
{
    #region - Methods

    private async Task Read(DriverEditor.DriverDocument doc, bool tryReconnect, bool isAutoReadEnabledChanged)
    {
        await Task.Run(() => doc.Driver.Read(tryReconnect, isAutoReadEnabledChanged));
    }

    #endregion
}
