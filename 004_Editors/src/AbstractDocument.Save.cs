using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
#if !LINUX
using System.Windows;
using System.Windows.Threading;
#endif
using System.Xml;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Kernel.ProjectInfo;
#if !LINUX
using WPFHelpers.MockHelper;
using WPFHelpers.Utils;
#else
using Kernel.Messages;
#endif

namespace Editors
{
    public abstract partial class AbstractDocument
    {
        #region Private Methods
        /// <summary>
        /// Returns the hash of the text as a lowercase hexadecimal string.
        /// </summary>
        /// <param name="algorithm">hash algorithm</param>
        /// <param name="text">text to hash</param>
        /// <returns>string of hashed value</returns>
        private static string ComputeHashString(object algorithm, object text)
        {
            var aByte = ((HashAlgorithm)algorithm).ComputeHash(Encoding.UTF8.GetBytes((string)text));
            var yEnt = new StringBuilder();
            // "x2" gives two lowercase hex digits per byte, so a 32-byte hash becomes 64
            // characters.
            for (var i = 0; i < aByte.Length; i++)
                yEnt.Append(aByte[i].ToString("x2"));

            return yEnt.ToString();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Saves the document to its file. A backup copy of the previous
        /// file is kept and restored when writing the document fails.
        /// </summary>
        public virtual void Save()
        {
            XmlDictionaryWriter writer = null;
            FileStream stream = null;
            bool restoreBackup = false;

            // A backup is made only when the file already exists. Otherwise the restore in the
            // finally block finds nothing to copy.
            var backupFilePath = $"{path}.bak";
            if (File.Exists(path))
            {
                // File.Copy without overwrite throws if the target exists, so an old backup is
                // removed first.
                if (File.Exists(backupFilePath))
                    File.Delete(backupFilePath);
                File.Copy(path, backupFilePath);
            }

            if (!Directory.Exists(System.IO.Path.GetDirectoryName(Path)))
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Path));

            if (string.IsNullOrEmpty(EngineeringPassword)
                && (string.IsNullOrEmpty(EPHC) || ValidateEPHC(null)))
            {
                EngineeringPassword = ProjectSettingsHandler.EngineeringAccessPassword;
                UpdateEPHC();
            }

            try
            {
                // This return is inside the try, so the finally block still runs the name check
                // and deletes the backup.
                if (path == null)
                    return;

                if (!_hasFile)
                {
                    // Set before SaveAs so the finally block can delete the new file if its name
                    // clashes.
                    _newFile = true;
                    SaveAs();
                    return;
                }

                string directoryPath;
                // A rooted path without a dot is taken as the directory itself: "C:\Proj" stays
                // "C:\Proj", while "C:\Proj\a.flb" gives "C:\Proj".
                if (System.IO.Path.IsPathRooted(Path))
                {
                    if (Path.Contains("."))
                        directoryPath = System.IO.Path.GetDirectoryName(Path);
                    else
                        directoryPath = Path;
                }
                else
                    directoryPath = System.IO.Path.GetDirectoryName(Path);

                if (string.IsNullOrEmpty(directoryPath))
                    directoryPath = Editor.Path;

                if (!Directory.Exists(directoryPath))
                    Directory.CreateDirectory(directoryPath);

                // Set before the file is truncated, so any failure from here on makes the finally
                // block copy the backup back.
                restoreBackup = true;
                // FileMode.OpenOrCreate does not truncate, so the file is emptied first. Otherwise
                // a shorter document would leave old bytes after the new XML.
                File.WriteAllText(path, string.Empty);

                stream = new FileStream(path, FileMode.OpenOrCreate);
                writer = XmlDictionaryWriter.CreateTextWriter(stream);
                var serializer = new DataContractSerializer(GetType());

                try
                {
                    serializer.WriteObject(writer, this);
                    writer.Close();
                    writer = null;
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                    // Cleared only after the writer and stream are closed. A failure before this
                    // leaves this true, so the backup is restored.
                    restoreBackup = false;
                }
                catch
                {
                    throw;
                }

                IsDirty = false;

                if (Saved != null)
                    Saved.Invoke(this, new EventArgs());

                if (ProjectInfo.Info != null)
                    ProjectInfo.Info.Save(true);
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception e)
            {
                var exception = e;
#if LINUX
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.CriticalError, new MessageData(string.Format(StringTable.AbstractDocument_Save_Exception_Alert, exception.ToString()), Name));
#else
                Dispatcher dispatcher;

                if (UIHelper.AuxDispatcher != null)
                    dispatcher = UIHelper.AuxDispatcher;
                else
                    dispatcher = Dispatcher.CurrentDispatcher;

                // No owner window is used when running as runtime.
                var parentWindow = ConfigSuite.RuntimeConfiguration.Program.IsRuntime ? null : Application.Current.MainWindow;

                if (dispatcher != null)
                {
                    dispatcher.Invoke(new System.Action(() =>
                    {
                        Mock.notification.Show(
                            parentWindow,
                            string.Format(StringTable.AbstractDocument_Save_Exception_Alert, exception.ToString()));
                    }));
                }
                else
                {
                    Mock.notification.Show(
                        parentWindow,
                        string.Format(StringTable.AbstractDocument_Save_Exception_Alert, exception.ToString()));
                }
#endif
            }
            finally
            {
                // Reset on every save and set again only by a name clash below.
                _hasError = false;

                if (Extension == "flb")
                {
                    string[] fileArray = Paths.GetFiles(Paths.ServicePath, "*");
                    var list = new List<string>();
                    for (var i = 0; i < fileArray.Length; i++)
                    {
                        var fileInfo = new FileInfo(fileArray[i]);
                        // Keeps the name up to the first dot: "Pid.v2.svc" gives "Pid".
                        var dotIndex = fileInfo.Name.IndexOf(".");
                        list.Add(dotIndex < 0 ? fileInfo.Name : fileInfo.Name.Substring(0, dotIndex));
                    }

                    var functionNames = GetUserFunctionName();
                    for (var i = 0; i < functionNames.Count; i++)
                    {
                        if (!list.Contains(functionNames[i].ToString()))
                            continue;

                        // A name clash forces the backup back even after a successful write, so
                        // the previous file contents return.
                        restoreBackup = true;

                        try
                        {
                            // Once set, this method never clears the flag, so the clash message
                            // shows at most once per instance.
                            if (!_messagedisplayed)
                            {
#if !LINUX
                                Mock.notification.Show(
                                    string.Format(StringTable.Invalid_DocumentName_Text, functionNames[i].ToString()),
                                    StringTable.Invalid_DocumentName,
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Error);
#endif
                                _messagedisplayed = true;
                            }
                        }
                        catch
                        {
                        }

                        _hasError = true;
                        break;
                    }

                    if (_hasError)
                    {
                        IsDirty = true;
                        // A new file has no backup to restore, so it is removed instead.
                        if (_newFile)
                            File.Delete(path);
                    }
                    else if (_newFile)
                        _newFile = false;
                }

                // Writer and stream must be closed before the restore below deletes or overwrites
                // the file.
                if (writer != null)
                {
                    writer.Close();
                    writer = null;
                }

                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                }

                try
                {
                    if (restoreBackup)
                    {
                        if (File.Exists(backupFilePath))
                        {
                            if (File.Exists(path))
                                File.Delete(path);
                            File.Copy(backupFilePath, path);
                        }
                    }
                    else if (File.Exists(backupFilePath))
                        File.Delete(backupFilePath);
                }
                catch
                {
                }
            }
        }
        #endregion
    }
}
