/*
 * Keeps one shared object in a static field; callers can test whether it is set and read it back
 * as Extenders.
 */
using System.Windows;
using Microsoft.Win32;

namespace GraphicsEngine
{
    internal class Extenders
    {
        internal static object sharedInstance;

        internal static void Initialize()
        {
        }

        internal static bool IsInstanceMissing()
        {
            return sharedInstance == null;
        }

        internal static Extenders GetInstance()
        {
            // A null field returns null; an object of another type throws InvalidCastException.
            return (Extenders)sharedInstance;
        }
    }
}
