/*
 * Defines an editor plugin for event documents and a helper that tracks one selected event object.
 * Events_Editor hands a document factory and a view factory to AbstractEditor, and fixes the file
 * extension, document folder and place in the logical tree. Its version check and upgrade decide
 * whether saved documents must be rebuilt. ItemAllocator<T> holds one selected item and swaps it
 * for a new one, created by a shared EventFactory, whenever its type string changes.
 */
namespace Bootstrap {
    using System;
    using System.Collections.Generic;
    using ConfigSuite;
    using ConfigSuite.Internationalization;
    using ConfigSuite.Configuration;
    using System.Reflection;
    using Editors;

    internal partial class EditorViewFactory : IViewFactory {
    }
}
namespace EventsEditor {
    using System.Collections.Generic;
    using System.Diagnostics;
    using ConfigSuite.Internationalization;
    using ConfigSuite.Configuration;
    using System.Reflection;
    using Editors;
    using ConfigSuite;
    using System;

#pragma warning disable CS1591
    public class Events_Editor : AbstractEditor {

        /// <summary>
        /// The base editor takes document creation from EventsDocumentFactory and view creation
        /// from the Bootstrap view factory.
        /// </summary>
        public Events_Editor() : base(new EventsDocumentFactory(), new Bootstrap.EditorViewFactory()) {
        }

        public override string Name {
            get {
                return StringTable.EventsEditor_Name;
            }
        }

        public override string Extention {
            get {
                return "events";
            }
        }

        public override string DocDirectory {
            get {
                return "Events";
            }
        }

        public override bool IncludeInLogicalTree {
            get {
                return true;
            }
        }

        public override global::Editors.ELogicalTreeOrder getLogicalTreeOrder {
            get {
                return global::Editors.ELogicalTreeOrder.AfterApplication;
            }
        }

        public override bool IncludeDocsInLogicalTree {
            get {
                return true;
            }
        }

        public override bool CheckVersion() {
            // The stored configuration version is compared against the file version of the running
            // assembly, and only a negative result reports that an upgrade is needed.
            int value = ConfigSuite.Configuration.Version.CompareVersion(FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion);
            return value < 0;

        }

        public override void UpgradeVersion() {
            base.UpgradeVersion();
            try {
                // Only configurations that compare below "0.16" are migrated; newer ones get just
                // the base upgrade.
                if (ConfigSuite.Configuration.Version.CompareVersion("0.16") < 0) {
                    IList<IDocument> l = LoadAllDocuments();
                    if (l != null) {
                        if (l.Count > 0) {
                            foreach (IDocument doc in l) {
                                // Each loaded document rebuilds its DLL and is then reported as
                                // migrated by its full name.
                                doc.BuildDll(false);
                                base.OnUpdateMigratingDocument(doc.FullNameDocument);
                            }

                        }
                    }
                }
            } catch (Exception) {
                throw;
            }
        }
    }

    public class ItemAllocator<T> : IItemAllocator where T:class {
        string enable;
        static EventFactory factory;
        T selected;

        string Enable {
            get {
                return enable;
            }
            set {
                enable = value;
            }
        }
        public ItemAllocator() : base() {
        }
        public ItemAllocator(object data) : base() {
            // Data that is not a T leaves the selection null.
            if (data is T) {
                selected = data as T;
            }
        }
        public string EventType {
            get {
                if (selected == null) {
                    return null;
                }
                // The selected item must implement ITypeString, or this cast throws.
                return ((ITypeString)selected).StringType;
            }
            set {
                // string.Compare treats two nulls as equal, so assigning null with nothing
                // selected changes nothing.
                if (string.Compare(EventType, value) == 0) {
                    return;
                }
                // The factory result is cast to T, so a created object of another type throws
                // here.
                selected = (T)factory.Create(value);
            }
        }
        public object Selected {
            get {
                return selected;
            }
        }
        /// <summary>
        /// Each closed generic type, for example ItemAllocator&lt;X&gt;, runs this once and gets
        /// its own factory.
        /// </summary>
        static ItemAllocator() {
            factory = new EventFactory();
        }
    }
}
