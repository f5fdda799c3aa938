/*
 * Pairs a cancellation token source with an enabled flag and keeps one shared static Instance,
 * checked by HasNoInstance and read typed by GetInstance.
 */
using ConfigSuite;
using Kernel;
using System.Reflection.Emit;
using System.Threading;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;

namespace App.Cancellation;

internal class CancellationHolder
{
    internal object CancellationSource;

    internal bool Enabled;

    internal static object Instance;

    public CancellationHolder(CancellationTokenSource source, bool enabled)
    {
        CancellationSource = source;
        Enabled = enabled;
    }

    internal static bool HasNoInstance()
    {
        return Instance == null;
    }

    internal static CancellationHolder GetInstance()
    {
        // Null returns null; a non-holder value throws InvalidCastException.
        return (CancellationHolder)Instance;
    }
}
