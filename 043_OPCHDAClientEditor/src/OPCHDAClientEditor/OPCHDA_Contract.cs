/*
 * Holds an OPCHDAProperties object as the data contract and writes it as XML with
 * DataContractSerializer to a given path. Before writing, the existing file is copied to a .bak
 * file, which is restored if the write fails after the file was emptied and deleted otherwise.
 * Document is read only to build the log entry when saving fails. Dispose releases the properties
 * and drops the document reference.
 */
using System;
using OPCHDAClientEditor.OPCHDAKernel;
using System.IO;
using System.Runtime.Serialization;
using System.Threading;
using ConfigSuite;
using Kernel;
using Kernel.Helpers;
using Kernel.Messages;
using System.Xml;

namespace OPCHDAClientEditor
{
    [DataContract(Name = "OPCHDA_Contract", Namespace = "OPCHDAClientEditor")]
    [KnownType(typeof(IOPCHDAItem))]
    [KnownType(typeof(OPCHDAItemProperties))]
    [KnownType(typeof(OPCHDAProperties))]
    [KnownType(typeof(IOPCHDA))]
    public class OPCHDA_Contract: IDisposable
    {
        #region Private Members
        [DataMember(Name = "OPCHDA")]
        private OPCHDAProperties _OPCHDA;
        private OPCHDADocument _document;
        private bool _disposed;
        #endregion

        #region Constructors
        public OPCHDA_Contract()
        {
            _OPCHDA = new OPCHDAProperties();
        }
        #endregion

        #region Save
        public void Save(string path)
        {
            Save(path, this);
        }

        private static void Save(string path, OPCHDA_Contract contract)
        {
            FileStream fileStream = null;
            XmlDictionaryWriter writer = null;
            // Becomes true just before the target is emptied and false only once serialization has
            // finished; finally uses it to choose between restoring and deleting the backup.
            var keepOldBackup = false;
            // For example, "data.xml" gives "data.xml.bak".
            string bakPath = string.Format("{0}.bak", path);
            if (File.Exists(path))
            {
                // File.Copy without overwrite throws if the destination exists, so any older
                // backup is removed first; this runs outside the try, so errors here reach the
                // caller.
                if (File.Exists(bakPath)) File.Delete(bakPath);
                File.Copy(path, bakPath);
            }
            try
            {
                var directory = Paths.GetFolderFromPath(path);
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                // From this point on, the original content exists only in the backup.
                keepOldBackup = true;
                // Emptied first because FileMode.OpenOrCreate does not shorten an existing file,
                // so shorter output would otherwise leave old bytes at the end.
                File.WriteAllText(path, string.Empty);
                fileStream = new FileStream(path, FileMode.OpenOrCreate);

                writer = XmlDictionaryWriter.CreateTextWriter(fileStream);
                // Only the properties object is written, not this wrapper, using its runtime
                // type's contract.
                var serializer = new DataContractSerializer(contract._OPCHDA.GetType());
                serializer.WriteObject(writer, contract._OPCHDA);
                writer.Close();
                // Serialization completed, so finally will delete the backup instead of restoring
                // it.
                keepOldBackup = false;
                writer = null;
                fileStream.Close();
                fileStream.Dispose();
                fileStream = null;
            }
            catch (ThreadAbortException)
            {
                // Thread was aborted(programmer forced), no need for logging.
            }
            catch (Exception ex)
            {
                // Builds the message from Document, so Document needs to be set for this entry to
                // be written.
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, new MessageData(ex, contract.Document.FullNameDocument, contract.Document.GetEditorReference()));
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                    writer = null;
                }
                if (fileStream != null)
                {
                    fileStream.Close();
                    fileStream.Dispose();
                    fileStream = null;
                }

                // A failure before the target was emptied, such as in creating the directory,
                // leaves keepOldBackup false, so the original stays and the backup is deleted.
                if (keepOldBackup)
                {
                    if (File.Exists(bakPath))
                    {
                        if (File.Exists(path))
                            File.Delete(path);
                        // Puts the original content back over the emptied or partly written file.
                        File.Copy(bakPath, path);
                    }
                }
                else if (File.Exists(bakPath))
                {
                    File.Delete(bakPath);
                }
            }
        }
        #endregion

        #region Public members
        #region Document

        /// <summary>
        ///     Gets or sets the document. UI excluded.
        ///     <see cref="OPCHDADocument" />
        /// </summary>
        /// <value>
        ///     The document.
        /// </value>
        public OPCHDADocument Document
        {
            get { return _document; }
            set
            {
                _document = value;
            }
        }
        #endregion

        public OPCHDAProperties OPCHDASerialization
        {
            get { return _OPCHDA; }
            set
            {
                _OPCHDA = value;
            }
        }
        #endregion

        #region Destructor
        /// <summary>
        ///     Releases unmanaged and - optionally - managed resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        ///     Releases unmanaged and - optionally - managed resources,
        /// </summary>
        /// <param name="disposing">
        ///     <c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged
        ///     resources.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            // The guard means repeated Dispose calls release _OPCHDA only once.
            if (!_disposed)
            {
                if (disposing)
                {
                    _OPCHDA.Dispose();
                    _document = null;
                }
            }
            // Set even when disposing is false, so a later Dispose(true) will not release the
            // managed objects.
            _disposed = true;
        }
        #endregion

    }
}
