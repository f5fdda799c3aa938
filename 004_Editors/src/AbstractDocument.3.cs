/*
 * Holds part of a document's editing state: a stored hash of the engineering password with the
 * means to check and refresh it, the dirty, read-only and has-file flags, renaming, and an
 * interactive Save As. ValidateEPHC compares against the value UpdateEPHC stores, so the hash is
 * checked against what the password was when UpdateEPHC last ran. SaveAs moves the document to the
 * chosen path, sets HasFile, saves, and then raises the rename event.
 */
using ConfigSuite.Internationalization;

using Kernel.Helpers;

using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Windows;

using WPFHelpers.Dialogs;

namespace Editors
{
    [DataContract(Name = "DocBase", Namespace = "Editors", IsReference = true)]
    [KnownType(typeof(FactoryTalkDocument))]
    public abstract partial class AbstractDocument : IDocument, INotifyPropertyChanging, INotifyPropertyChanged, ISelectable, IDisposable
    {
        /// <summary>
        /// With no stored hash, every input passes; otherwise the MD5 hash of compare, or of
        /// EngineeringPassword when compare is null, must equal EPHC exactly.
        /// </summary>
        public bool ValidateEPHC(string compare = null)
        {
            if (EPHC == null)
            {
                return true;
            }

            string hash = "";

            if (EngineeringPassword == null && EPHC != "" && string.IsNullOrEmpty(compare))
            {
                return false;
            }

            MD5 md5 = MD5.Create();

            // Only a null compare falls back to the stored password, so passing an empty string
            // hashes the empty string instead.
            if (!EPHC.Equals(hash = GetMd5Hash(md5, compare ?? EngineeringPassword)))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Call this after changing EngineeringPassword, or ValidateEPHC keeps checking against the
        /// old hash.
        /// </summary>
        public void UpdateEPHC()
        {
            MD5 md5 = MD5.Create();

            string ephc = GetMd5Hash(md5, EngineeringPassword);
            EPHC = ephc;
        }

        #region IDocument Members

        public string EPHC
        {
            get { return QtA9C6dIgIX; }
            set
            {
                QtA9C6dIgIX = value;
            }
        }

        public string EngineeringPassword
        {
            // A null backing value reads as an empty string, so callers never receive null from
            // this getter.
            get { return Gl39CeZRpxq ?? ""; }
            set
            {
                Gl39CeZRpxq = value;
            }
        }
        public bool HasFile
        {
            get { return _hasFile; }
            set
            {
                _hasFile = value;
            }
        }

        public virtual bool IsDirty
        {
            get { return GIl9CrEHIVN; }
            set
            {
                // Setting the current value returns early, so no change notification is raised.
                if (GIl9CrEHIVN == value)
                {
                    return;
                }
                else
                {
                    GIl9CrEHIVN = value;
                }
                // A read-only document still records the new value but raises no notification.
                if (IsReadOnly)
                {
                    return;
                }
                SetChanged("IsDirty");
            }
        }

        public bool IsReadOnly { get { return b7B9C4fp8Sc; } protected set { b7B9C4fp8Sc = value; } }

        /// <summary>
        /// Marks the document as changed with no backing file.
        /// </summary>
        public void Delete()
        {
            IsDirty = true;
            HasFile = false;
        }

        public virtual void Rename(string newPath)
        {
            // The flag is true only while Path is being assigned, so code that checks it can tell
            // a rename apart from other path changes.
            _isRenaming = true;
            Path = newPath;
            _isRenaming = false;
        }

        public virtual bool SaveCancel
        {
            get { return saveCancel; }
            set { saveCancel = value; }
        }

        public virtual void SaveAs()
        {

            try
            {
                Microsoft.Win32.FileDialog dlg;

                // Creates the current folder if it is missing so the dialog can open in it.
                if (!Directory.Exists(System.IO.Path.GetDirectoryName(this.Path)))
                {
                    Directory.CreateDirectory(System.IO.Path.GetDirectoryName(this.Path));
                }

                dlg = new Microsoft.Win32.SaveFileDialog();
                dlg.InitialDirectory = Paths.GetFolderFromPath(this.Path);
                dlg.DefaultExt = "." + this.Editor.Extention;

                // For example, an editor named Foo with extension xyz gives "Foo document (*.xyz)
                // | *.xyz".
                dlg.Filter = this.Editor.Name + " document (*." + this.Editor.Extention + ") | *." + this.Editor.Extention;

                dlg.FilterIndex = 0;
                dlg.FileName = this.Name;

                dlg.FileOk += new System.ComponentModel.CancelEventHandler(dlg_FileOk);

                // Show save file dialog box
                Nullable<bool> result = dlg.ShowDialog();

                // Process save file dialog box results
                if (!result.HasValue || result.Value == false)
                {
                    //File save cancelled
                    this.saveCancel = true;
                    // A closed or cancelled dialog leaves saveCancel true so callers can see that
                    // nothing was saved.
                    return;
                }
                else
                {
                    this.saveCancel = false;
                    // Save the file..
                    // Note that the FileName contains the full path
                    this.Path = dlg.FileName;
                    // Path has already changed here, so returning early leaves the new path set
                    // but HasFile unchanged.
                    if (this.CannotSave())
                    {
                        return;
                    }
                    // HasFile is set before Save runs, and the rename event fires only after
                    // saving, with the new name.
                    this.HasFile = true;
                    this.Save();
                    this.OnRenameDocument(this.Name);// raise the 're-name' event
                }
            }
            catch (PathTooLongException)
            {
                // Reports an overlong path with a message box instead of letting the exception
                // propagate.
                CustomMessageBox.Show(
                    Application.Current.MainWindow,
                    StringTable.SaveFile_PathTooLong,
                    StringTable.SaveFile_InvalidDirectory_Caption);
            }


        }

        #endregion
    }
}
