/*
 * Restarts the engine's connections off the calling thread: the override wraps a fixed three-step
 * sequence in Task.Run so awaiting callers are not blocked while it runs.
 */
using DriverEditor;
using Kernel;
using Kernel.Attributes;
using Kernel.DriverEditor;
using Kernel.Enums;
using Kernel.Editor;
using Kernel.Editor.Attributes;
using Kernel.Editor.Helpers;
using Kernel.Engine;
using Kernel.Engine.Extenders;
using Kernel.Engine.ValuesIO;
using Kernel.Forms;
using Kernel.Forms.Controls;
using Kernel.Forms.MessageBoxes;
using Kernel.Project;
using Kernel.Runtime;
using Kernel.Runtime.Expression;
using Kernel.Runtime.Helpers;
using Kernel.Runtime.IO;
using Kernel.Runtime.IO.Internals;
using Kernel.Runtime.Structures;
using Kernel.Settings.Settings;
using System;
using System.Threading.Tasks;

namespace DriverEngine;

public partial class DriverEngine : AbstractEngine
{
    protected override async Task func_4(DriverDocument doc, bool tryReconnect, bool isAutoReadEnabledChanged)
    {
        await Task.Run(() =>
        {
            // Order matters here: existing connections are dropped first, the document is then
            // connected, and reading starts only after connectAll has returned.
            disconnectAll();
            connectAll(doc, tryReconnect);
            startReadAsync(isAutoReadEnabledChanged);
        });
    }
}
