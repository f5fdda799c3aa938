/*
 * Declares part of the document base class: its state fields, the members written to saved files
 * through the data contract, and three events that let outside code react to renames, replacements
 * and same-name checks. All three events add and remove handlers with a compare-and-swap retry
 * loop, so concurrent subscribers do not overwrite each other. The rename event is static and
 * therefore shared by every document, while the replace and same-name events belong to each
 * instance. Before saving, CannotSave raises the same-name event for a file that already exists on
 * disk and warns the user when a listener reports a clash.
 */
using ControlsToolkit;
using Kernel.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization;
using System.Windows;
using WPFHelpers.Dialogs;

namespace Editors
{
    /// <summary>
    /// Raised with the document itself as the argument, since OnReplaceExistent passes this.
    /// </summary>
    public delegate void ReplaceExistentHandler(AbstractDocument oldDocument);

    [DataContract(Name = "DocBase", Namespace = "Editors", IsReference = true)]
    [KnownType(typeof(AbstractDocument.KnownDocumentType))]
    public abstract partial class AbstractDocument : IDocument, INotifyPropertyChanging, INotifyPropertyChanged, ISelectable, IDisposable
    {
        /// <summary>
        /// Listeners get only the new name, not the document, so the argument alone does not tell
        /// them which document was renamed.
        /// </summary>
        public delegate void RenameDocumentHandler(string newName);

        #region FIELD

        private string _filePath;

        protected bool _hasFile;

        protected bool _newFile;

        protected bool _hasError;

        protected bool _messagedisplayed;

        private bool _mustSave;

        protected bool _isRenaming;

        private bool _loadCancel;

        private bool _isTempForCompare;

        private IEditor _owner;

        private bool _isValid;

        /// <summary>
        /// These Name values are the keys stored in saved documents; the fields can be renamed, but
        /// changing a Name breaks reading files already saved.
        /// </summary>
        // Not written to the file: the file keeps only its hash (EPHC).
        private string _engineeringPassword;

        [DataMember(Name = "Action")]
        private Actions _action;

        [DataMember(Name = "Items")]
        private IList<IGroupItem> _items;

        [DataMember(Name = "EPHC")]
        private string _engineeringPasswordHC;

        /// <summary>
        /// Static backing field, so a rename raised by any document reaches every listener
        /// registered through any document.
        /// </summary>
        private static RenameDocumentHandler _RenameDocumentEvent;

        #endregion FIELD

        #region RENAME EVENT
        public static event RenameDocumentHandler RenameDocumentEvent
        {
            // Delegates are immutable, so Combine builds a new list; CompareExchange stores it
            // only if the field still holds the list that was read, otherwise the loop retries
            // with the list actually found, so a handler added at the same moment is never lost.
            add
            {
                RenameDocumentHandler handler = _RenameDocumentEvent;
                RenameDocumentHandler assumed;

                do
                {
                    assumed = handler;
                    RenameDocumentHandler newHandler = (RenameDocumentHandler)System.Delegate.Combine(assumed, value);

                    handler = System.Threading.Interlocked.CompareExchange(ref _RenameDocumentEvent, newHandler, assumed);
                } while (assumed != handler);
            }
            // Same retry loop as add; Delegate.Remove drops the last matching entry and returns
            // the list unchanged when the handler is absent.
            remove
            {
                RenameDocumentHandler handler = _RenameDocumentEvent;
                RenameDocumentHandler assumed;

                do
                {
                    assumed = handler;
                    RenameDocumentHandler newHandler = (RenameDocumentHandler)System.Delegate.Remove(assumed, value);

                    handler = System.Threading.Interlocked.CompareExchange(ref _RenameDocumentEvent, newHandler, assumed);
                } while (assumed != handler);
            }
        }

        /// <summary>
        /// Removes one earlier copy of the same handler before adding it, so registering twice
        /// through this method leaves a single subscription rather than two calls per rename.
        /// </summary>
        public static void RegisterRenameDocument(RenameDocumentHandler handler)
        {
            // clear old
            if (_RenameDocumentEvent != null)
                UnregisterRenameDocument(handler);

            RenameDocumentEvent += handler;
        }

        public static void UnregisterRenameDocument(RenameDocumentHandler handler)
        {
            if (_RenameDocumentEvent == null)
                return;

            Delegate[] targets = _RenameDocumentEvent.GetInvocationList();

            if (targets == null)
                return;

            // Matches on both Target and Method, and stops after the first match, so at most one
            // copy is removed per call.
            for (Int32 index = 0; index < targets.Length; index++)
            {
                Delegate o = targets[index];

                if (o.Target != handler.Target)
                    continue;

                if (o.Method != handler.Method)
                    continue;

                RenameDocumentEvent -= handler;

                break;
            }
        }

        protected static void OnRenameDocument(string newName)
        {
            // The local copy keeps a concurrent unsubscribe between the null check and the call
            // from turning the field to null under the invocation.
            RenameDocumentHandler handler = _RenameDocumentEvent;

            if (handler == null)
                return; // no listeners

            handler(newName);
        }
        #endregion RENAME EVENT

        #region REPLACE EVENT

        private ReplaceExistentHandler _ReplaceExistentEvent;

        /// <summary>
        /// Unlike the rename event, this one is per instance, with its own backing field and the
        /// same lock-free add and remove.
        /// </summary>
        public event ReplaceExistentHandler ReplaceExistent
        {
            add
            {
                ReplaceExistentHandler handler = _ReplaceExistentEvent;
                ReplaceExistentHandler assumed;

                do
                {
                    assumed = handler;
                    ReplaceExistentHandler newHandler = (ReplaceExistentHandler)System.Delegate.Combine(assumed, value);

                    handler = System.Threading.Interlocked.CompareExchange(ref _ReplaceExistentEvent, newHandler, assumed);
                } while (assumed != handler);
            }
            remove
            {
                ReplaceExistentHandler handler = _ReplaceExistentEvent;
                ReplaceExistentHandler assumed;

                do
                {
                    assumed = handler;
                    ReplaceExistentHandler newHandler = (ReplaceExistentHandler)System.Delegate.Remove(assumed, value);

                    handler = System.Threading.Interlocked.CompareExchange(ref _ReplaceExistentEvent, newHandler, assumed);
                } while (assumed != handler);
            }
        }

        protected void OnReplaceExistent()
        {
            // Snapshot taken for the same reason as in OnRenameDocument.
            ReplaceExistentHandler handler = _ReplaceExistentEvent;

            if (handler != null)
                handler(this);
        }

        #endregion REPLACE EVENT

        #region CHECK SAME NAME OPENED EVENT

        /// <summary>
        /// Handlers return a bool; with several subscribers only the value of the last one invoked
        /// is returned.
        /// </summary>
        private CheckFileSameNameOpenedHandler _CheckFileSameNameOpened;
        /// <summary>
        /// True se il documento è già aperto altrove in modo da evitare che
        /// due documenti con lo stesso nome possano sovrascriversi
        /// </summary>
        public event CheckFileSameNameOpenedHandler CheckFileSameNameOpened
        {
            add
            {
                CheckFileSameNameOpenedHandler handler = _CheckFileSameNameOpened;
                CheckFileSameNameOpenedHandler assumed;

                do
                {
                    assumed = handler;
                    CheckFileSameNameOpenedHandler newHandler = (CheckFileSameNameOpenedHandler)System.Delegate.Combine(assumed, value);

                    handler = System.Threading.Interlocked.CompareExchange(ref _CheckFileSameNameOpened, newHandler, assumed);
                } while (assumed != handler);
            }
            remove
            {
                CheckFileSameNameOpenedHandler handler = _CheckFileSameNameOpened;
                CheckFileSameNameOpenedHandler assumed;

                do
                {
                    assumed = handler;
                    CheckFileSameNameOpenedHandler newHandler = (CheckFileSameNameOpenedHandler)System.Delegate.Remove(assumed, value);

                    handler = System.Threading.Interlocked.CompareExchange(ref _CheckFileSameNameOpened, newHandler, assumed);
                } while (assumed != handler);
            }
        }

        protected bool OnCheckFileSameNameOpened()
        {
            // No subscriber means no clash is known, so false lets the save go ahead.
            if (_CheckFileSameNameOpened != null)
                return _CheckFileSameNameOpened(this);
            else
                return false;
        }
        #endregion CHECK SAME NAME OPENED EVENT

        /// <summary>
        /// se true, non è possibile salvare il documento come allora, dovuto a
        /// documenti aperti con lo stesso percorso e stesso nome
        /// </summary>
        protected virtual bool CannotSave()
        {
            // File.Exists comes first, so a document whose file is not yet on disk, or whose path
            // is null, is never blocked. Example: an existing path plus a handler that returns
            // true shows the warning and returns true.
            if (File.Exists(_filePath) && OnCheckFileSameNameOpened())
            {
                // avvisa l'utente che non può salvare
                CustomMessageBox.Show(ConfigSuite.Internationalization.StringTable.Document_SaveSameName,
                ConfigSuite.Internationalization.StringTable.Warning,
                MessageBoxButton.OK, MessageBoxImage.Warning);
                // True tells the caller to abandon the save; the user has already been told why.
                return true;
            }
            return false;
        }

        public bool saveCancel;

        private UpdateReservedWordsEnvetHandler _updateReservedWords;

        private int _count;

        /// <summary>
        /// Readonly, so it can be set only in an initializer or constructor and a rename cannot
        /// change it.
        /// </summary>
        private readonly string _name;

        private string _type;

        /// <summary>
        /// Static, so one value is shared by all documents.
        /// </summary>
        private static string _compilerFolder;

        private bool _disposed;

        /// <summary>
        /// The base version returns a new empty list on each call, so callers may change the result
        /// without affecting the document; subclasses override it to supply their names.
        /// </summary>
        public virtual List<string> GetUserFunctionName() { return new List<string>(); }
    }
}
