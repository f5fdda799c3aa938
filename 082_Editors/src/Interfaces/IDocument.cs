/*
 * Declares the contract every editor document meets: naming and location by path, dirty and
 * read-only state, file lifecycle operations, engine subscription, DLL building, validation and
 * change notification through events or explicit register and unregister calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;

namespace Editors
{
    /// <summary>
    /// A document of an editor: a DataContract XML file under the editor's folder of the project.
    /// AbstractDocument is the implementation every document derives from.
    /// </summary>
    public interface IDocument : INotifyPropertyChanged, INotifyPropertyChanging, IDisposable
    {
        string Path { get; set; }

        string Name { get; }

        string FullName { get; }

        string FullNameDocument { get; }

        string Folder { get; }

        string RelativeFolder { get; }

        IEditor Editor { get; set; }

        bool IsDirty { get; set; }

        bool HasFile { get; }

        bool IsReadOnly { get; }

        bool IsSubscribed { get; }

        Actions Action { get; set; }

        IList<IGroupItem> GroupItems { get; }

        event EventHandler Renamed;

        event EventHandler Saved;

        event EventHandler Closed;

        IDocument Open(string path);

        void Save();

        void SaveAs();

        bool Close();

        void Delete();

        void Rename(string newPath);

        void Subscribe(IEngine eng, bool activate);

        /// <summary>
        /// Omitting isRuntime passes false, the same value the events editor passes explicitly when
        /// it rebuilds documents during migration.
        /// </summary>
        bool BuildDll(bool isRuntime = false);

        bool UpdateDocProperty(string propertyName, string propertyValue);

        /// <summary>
        /// Errors is passed by ref, so an implementation may add to the caller's list or replace it
        /// outright; read the list through the same variable after the call.
        /// </summary>
        bool Validate(ref List<MessageData> errors, bool detailedValition);

        EditorReference GetEditorReference();

        void RegisterSaved(EventHandler handler);

        void UnregisterSaved(EventHandler handler);

        void RegisterOnPropertyChanged(PropertyChangedEventHandler handler);

        void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler);
    }
}
