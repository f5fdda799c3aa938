/*
 * Runs one read pass for a driver document without letting reads overlap. A per-document key
 * object is try-locked, so a second call for the same document returns at once with a debug log
 * instead of waiting. The document's extern DLL entry is then locked, and ReadDriver does the
 * work. Exceptions are logged as errors with the document's type and path.
 */
using ConfigSuite.ProjectSettings;
using DriverEditor;
using Editors;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using System;


namespace DriverEngine
{
    public partial class DriverEngine : AbstractEngine
    {
        #region Thread methods:
        public void ReadThread(DriverDocument doc)
        {
            ITypeString driver = null;
            try
            {
                if (doc == null) return;
                object DriverToThreadLock = GetDocumentKey(doc);
                if (DriverToThreadLock == null) return;
                // TryEnter does not block, so while a read is slow, later calls for that document
                // are skipped rather than queued.
                if (!System.Threading.Monitor.TryEnter(DriverToThreadLock))
                {
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Driver, string.Format("{0} - Doc reading aborted. Last read attempt try is still running.", doc.Name));
                    return;
                }
                try
                {
                    string dllName = doc.GetDriverKey();
                    // A document whose driver key has no loaded DLL is skipped silently, and the
                    // finally block still releases the document lock.
                    if (!this.externDlls.ContainsKey(dllName))
                        return;
                    DriverExternDll ext = this.externDlls[dllName];
                    // Locking the shared DLL object serializes ReadDriver across every document
                    // that uses that DLL.
                    lock (ext)
                    {
                        this.ReadDriver(doc);
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(DriverToThreadLock);
                }
            }
            catch (Exception ex)
            {
                string path = Paths.GetParcialPath(doc.FullName);
                // Tabs in the partial path become slashes in the log message.
                if (!string.IsNullOrEmpty(path))
                    path = path.Replace("\t", "/");

                if (driver == null)
                {
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, $"{doc.Type} - {path} - {ex.Message}", ex);
                    return;
                }

                ITag tag = driver as ITag;
                string item;
                if (tag != null && tag.Name.ValueString.Contains("/"))
                    item = tag.Name.ValueString.Split('/')[1];
                else
                    item = driver.AtomicName;

                string driverType = doc.Type.ToString();
                string extra = $"{driverType} - {path} - {item} - {ex.Message}";
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, extra, ex);
            }
        }
        #endregion
    }
}
