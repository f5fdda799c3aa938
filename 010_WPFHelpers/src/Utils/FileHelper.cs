/*
 * Creates a desktop shortcut that starts RunTime.exe from the install path with a project file as
 * its argument, driving the WScript.Shell COM object through late-bound reflection calls. The icon
 * comes from the project's runtime splash image, which is converted to an icon file in the install
 * folder when needed, with Quamelin.ico as the fallback at each failure point.
 */
using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Controls;
namespace WPFHelpers.Utils
{
	public class FileHelper
	{
		/// <summary>
		/// Frees the unmanaged icon handle that Bitmap.GetHicon creates, which Icon.FromHandle does
		/// not take ownership of.
		/// </summary>
		[DllImport("user32.dll")]
		private static extern bool DestroyIcon(IntPtr hIcon);

		public static void CreateShortcut(string projectPath, string projectName)
		{
			try
			{
				string desktopDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
				string shortcutFullName = desktopDirectory + "\\" + projectName + ".lnk";
				// Any existing shortcut of the same name is removed so the new one is written from
				// scratch.
				if (File.Exists(shortcutFullName))
				{
					File.Delete(shortcutFullName);
				}
				Type t = Type.GetTypeFromProgID("WScript.Shell");
				// If the WScript.Shell ProgID is not registered, the method returns without
				// creating a shortcut.
				if (t == null)
				{
					return;
				}
				object wsh = Activator.CreateInstance(t);
				object shortcut = t.InvokeMember("CreateShortcut", System.Reflection.BindingFlags.InvokeMethod, null, wsh, new object[] { shortcutFullName });
				if (shortcut == null)
				{
					return;
				}
				t = shortcut.GetType();
				t.InvokeMember("TargetPath", System.Reflection.BindingFlags.SetProperty, null, shortcut, new object[] { Paths.AppendInstallPath("RunTime.exe") });
				t.InvokeMember("Description", System.Reflection.BindingFlags.SetProperty, null, shortcut, new object[] { string.Format(StringTable.ShortCut_Description, projectName) });
				string IconPath = null;
				// The splash image path is tried first as given, then relative to ImagesPath; if
				// neither file exists, the default icon is used.
				if (File.Exists(ProjectSettingsHandler.RuntimeSplashImage))
				{
					IconPath = ProjectSettingsHandler.RuntimeSplashImage;
				}
				else if (File.Exists(Paths.ImagesPath + ProjectSettingsHandler.RuntimeSplashImage))
				{
					IconPath = Paths.ImagesPath + ProjectSettingsHandler.RuntimeSplashImage;
				}
				else
				{
					t.InvokeMember("IconLocation", System.Reflection.BindingFlags.SetProperty, null, shortcut, new object[] { Paths.AppendInstallPath("Quamelin.ico") });
				}
				if (IconPath != null)
				{
					// This is a case-sensitive suffix test with no dot, so a name like "X.ICO"
					// goes through conversion.
					if (IconPath.EndsWith("ico"))
					{
						t.InvokeMember("IconLocation", System.Reflection.BindingFlags.SetProperty, null, shortcut, new object[] { IconPath });
					}
					else
					{
						try
						{
							// The converted icon always goes to the same fixed file, so each call
							// overwrites the previous one.
							string IconPath2 = Paths.AppendInstallPath("Runtime.ico");
							if (File.Exists(IconPath2))
							{
								File.Delete(IconPath2);
							}
							using (FileStream stream = File.OpenWrite(IconPath2))
							{
								using (System.Drawing.Bitmap source = (System.Drawing.Bitmap)System.Drawing.Image.FromFile(IconPath))
								{
									IntPtr hIcon = source.GetHicon();
									try
									{
										using (System.Drawing.Icon icon = System.Drawing.Icon.FromHandle(hIcon))
										{
											icon.Save(stream);
										}
									}
									finally
									{
										DestroyIcon(hIcon);
									}
								}
							}
							if (File.Exists(IconPath2))
							{
								try
								{
									// The new file is loaded and disposed at once purely as a
									// check; if loading throws, the catch falls back to the
									// default icon.
									System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(IconPath2);
									using (bitmap) { }
									t.InvokeMember("IconLocation", System.Reflection.BindingFlags.SetProperty, null, shortcut, new object[] { IconPath2 });
								}
								catch
								{
									t.InvokeMember("IconLocation", System.Reflection.BindingFlags.SetProperty, null, shortcut, new object[] { Paths.AppendInstallPath("Quamelin.ico") });
								}
							}
							else
							{
								t.InvokeMember("IconLocation", System.Reflection.BindingFlags.SetProperty, null, shortcut, new object[] { Paths.AppendInstallPath("Quamelin.ico") });
							}
						}
						catch
						{
							t.InvokeMember("IconLocation", System.Reflection.BindingFlags.SetProperty, null, shortcut, new object[] { Paths.AppendInstallPath("Quamelin.ico") });
						}
					}
				}
				// The quotes keep a project path containing spaces as a single argument.
				t.InvokeMember("Arguments", System.Reflection.BindingFlags.SetProperty, null, shortcut, new object[] { "\"" + projectPath + "\"" });
				t.InvokeMember("Save", System.Reflection.BindingFlags.InvokeMethod, null, shortcut, null);
				using (FileStream ShortcutStream = new FileStream(shortcutFullName, FileMode.Open, FileAccess.ReadWrite))
				{
					// After saving, the byte at offset 21 of the .lnk file is overwritten with a
					// double-quote character.
					ShortcutStream.Seek(21, SeekOrigin.Begin);
					ShortcutStream.WriteByte((byte)'\"');
				}
			}
			catch (Exception ex)
			{
				// Failures are only logged, so the caller gets no signal that no shortcut was
				// created.
				Logger.Log(LogLevel.MessageSeverity.Error, ex);
			}
		}
	}
}
