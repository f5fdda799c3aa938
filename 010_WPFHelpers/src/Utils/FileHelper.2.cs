/*
 * Creates a desktop .lnk shortcut, named after the project, that starts RunTime.exe from the
 * install path with the project path as its argument. The shortcut icon comes from the runtime
 * splash image setting. An .ico file is used as it is, and any other image is converted into
 * Runtime.ico in the install path. Quamelin.ico is used when no image exists or the conversion
 * fails. After the shell saves the link, one byte of the file is rewritten in place, and any error
 * is logged rather than thrown.
 */
using IWshRuntimeLibrary;
using Kernel.Helpers;
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using ConfigSuite.ProjectSettings;
using File = System.IO.File;

namespace WPFHelpers.Utils;

public class FileHelper
{
    /// <summary>
    /// Frees the native icon handle allocated by Bitmap.GetHicon, which the managed Icon wrapper
    /// does not release.
    /// </summary>
    [DllImport("user32.dll")]
    private static extern bool DestroyIcon(IntPtr hIcon);

    public static void CreateShortcut(string projectPath, string projectName)
    {
        IWshShortcut val = null;
        try
        {
            var text = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            var wshShell = (WshShell)Activator.CreateInstance(
                Marshal.GetTypeFromCLSID(new Guid("72C24DD5-D70A-438B-8A42-98424B88AFB8")));
            var text3 = text + "\\" + projectName + ".lnk";
            // WshShell.CreateShortcut loads the properties of an existing link, so the old file is
            // removed to start from an empty shortcut.
            if (File.Exists(text3))
            {
                File.Delete(text3);
            }

            val = wshShell.CreateShortcut(text3) as IWshShortcut;
            val.Description = string.Format(ConfigSuite.Internationalization.StringTable.ShortCut_Description,
                projectName);
            string text4 = null;
            // The setting is tried first as a path on its own, then relative to Paths.ImagesPath.
            if (File.Exists(ProjectSettingsHandler.RuntimeSplashImage))
            {
                text4 = ProjectSettingsHandler.RuntimeSplashImage;
            }
            else if (File.Exists(Paths.ImagesPath + ProjectSettingsHandler.RuntimeSplashImage))
            {
                text4 = Paths.ImagesPath + ProjectSettingsHandler.RuntimeSplashImage;
            }

            if (text4 == null)
            {
                val.IconLocation = Paths.AppendInstallPath("Quamelin.ico");
            }
            else if (text4.EndsWith("ico"))
            {
                val.IconLocation = text4;
            }
            else
            {
                try
                {
                    var text5 = Paths.AppendInstallPath("Runtime.ico");
                    // OpenWrite does not truncate, so an older, larger Runtime.ico would leave its
                    // trailing bytes after the new icon.
                    if (File.Exists(text5))
                    {
                        File.Delete(text5);
                    }

                    using (var fileStream = File.OpenWrite(text5))
                    using (var image = (Bitmap)Image.FromFile(text4))
                    {
                        var hIcon = image.GetHicon();
                        try
                        {
                            using (var icon = Icon.FromHandle(hIcon))
                            {
                                icon.Save(fileStream);
                            }
                        }
                        finally
                        {
                            // Runs even if Save throws, so the handle is released on every path.
                            DestroyIcon(hIcon);
                        }
                    }

                    if (File.Exists(text5))
                    {
                        try
                        {
                            // Loading the written file back checks that it can be read; if that
                            // throws, the default icon is used instead.
                            using (var bitmap = new Bitmap(text5))
                            {
                            }

                            val.IconLocation = text5;
                        }
                        catch
                        {
                            val.IconLocation = Paths.AppendInstallPath("Quamelin.ico");
                        }
                    }
                    else
                    {
                        val.IconLocation = Paths.AppendInstallPath("Quamelin.ico");
                    }
                }
                catch
                {
                    val.IconLocation = Paths.AppendInstallPath("Quamelin.ico");
                }
            }

            val.TargetPath = Paths.AppendInstallPath("RunTime.exe");
            // The quotes keep a path containing spaces as a single argument.
            val.Arguments = "\"" + projectPath + "\"";
            val.Save();
            // Opened only after Save, so the shell's write does not overwrite it; the byte at
            // offset 21 of the link file is set to 34.
            using var fileStream2 = new FileStream(text3, FileMode.Open, FileAccess.ReadWrite);
            fileStream2.Seek(21L, SeekOrigin.Begin);
            fileStream2.WriteByte(34);
        }
        catch (Exception ex)
        {
            // Errors end here after logging, so a failed call may leave no shortcut, or one
            // without the rewritten byte.
            Logger.Log(LogLevel.MessageSeverity.error, ex);
        }
    }
}
