// Stand-in for the Windows Script Host COM interop (IWshRuntimeLibrary): only the members 065 ProjectHelper.Shortcut
// calls. It hands them on to the "WScript.Shell" COM object by late binding, so on Windows a desktop shortcut is
// really written; elsewhere the COM object does not exist and the constructor throws PlatformNotSupportedException
// (ProjectHelper.Shortcut answers PlatformNotSupported before it gets here).
using System;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string Description { get; set; }
        string IconLocation { get; set; }
        string TargetPath { get; set; }
        string Arguments { get; set; }
        void Save();
    }

    public class WshShell
    {
        private readonly dynamic _shell;

        public WshShell()
        {
            Type type = OperatingSystem.IsWindows() ? Type.GetTypeFromProgID("WScript.Shell") : null;
            if (type == null)
                throw new PlatformNotSupportedException("WScript.Shell");
            _shell = Activator.CreateInstance(type);
        }

        public object CreateShortcut(string PathLink)
        {
            return new WshShortcut(_shell.CreateShortcut(PathLink));
        }

        private sealed class WshShortcut : IWshShortcut
        {
            private readonly dynamic _shortcut;

            public WshShortcut(dynamic shortcut)
            {
                _shortcut = shortcut;
            }

            public string Description { get => _shortcut.Description; set => _shortcut.Description = value; }
            public string IconLocation { get => _shortcut.IconLocation; set => _shortcut.IconLocation = value; }
            public string TargetPath { get => _shortcut.TargetPath; set => _shortcut.TargetPath = value; }
            public string Arguments { get => _shortcut.Arguments; set => _shortcut.Arguments = value; }

            public void Save()
            {
                _shortcut.Save();
            }
        }
    }
}
