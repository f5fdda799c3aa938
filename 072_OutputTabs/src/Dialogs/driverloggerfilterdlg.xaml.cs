using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.ComponentModel;
using Editors;

namespace OutputTabs.Dialogs
{
    /// <summary>
    /// Okno służące do poprawnej konfiguracji użycia Driver Editor przez RuntimeLogger
    /// </summary>
    public partial class DriverLoggerFilterDlg : Window, INotifyPropertyChanged
    {
        private bool sourceDriver;
        /// <summary>
        /// Czy RuntimeLogger ma wykorzystywać Driver Editor do odczytu wykaordów sterujących
        /// </summary>
        public bool SourceDriver
        {
            get { return sourceDriver; }
            set
            {
                // Raises PropertyChanged only on an actual change; assigning the same value is
                // silent.
                if (sourceDriver != value)
                {
                    sourceDriver = value;
                    SetChanged("SourceDriver");
                }
            }
        }

        private bool sourceDriverRead;
        /// <summary>
        /// Czy RuntimeLogger ma wykorzystywać Driver Editor odczytu wykaordów sterujących
        /// </summary>
        public bool SourceDriverRead
        {
            get { return sourceDriverRead; }
            set
            {
                if (sourceDriverRead != value)
                {
                    sourceDriverRead = value;
                    SetChanged("SourceDriverRead");
                }
            }
        }

        private bool sourceDriverWrite;
        /// <summary>
        /// Czy RuntimeLogger ma wykorzystywać Driver Editor do zapisu wykaordów sterujących
        /// </summary>
        public bool SourceDriverWrite
        {
            get { return sourceDriverWrite; }
            set
            {
                if (sourceDriverWrite != value)
                {
                    sourceDriverWrite = value;
                    SetChanged("SourceDriverWrite");
                }
            }
        }

        private List<DriverEditorNode> drivers = new List<DriverEditorNode>();
        /// <summary>
        /// Zbiór skonfigurowanych driverów wykorzystywanych przez Driver Editor w ramach modułu Runtime Logger
        /// </summary>
        public Dictionary<string, List<string>> RuntimeLoggerSourceDriversConfigured
        {
            get
            {
                // Built anew on every read from the current tick states, so read it after the
                // dialog returns to get the user's choices.
                Dictionary<string, List<string>> result = new Dictionary<string, List<string>>();
                if (drivers != null)
                {
                    foreach (DriverEditorNode dr in drivers)
                    {
                        List<string> names = new List<string>();
                        foreach (DriverDocNode doc in dr.Docs)
                        {
                            if (doc.IsChecked)
                            {
                                names.Add(doc.Name);
                            }
                        }
                        // Every driver type is returned, even with no ticked documents, and then
                        // maps to an empty list. Add cannot meet a duplicate name because the
                        // nodes come from dictionary keys in the single load the constructor runs.
                        result.Add(dr.Name, names);
                    }
                }
                return result;
            }
        }

        private PropertyChangedEventHandler propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler previousHandler;
                PropertyChangedEventHandler newHandler;
                // Lock-free subscribe: the loop swaps in the combined delegate only if the field
                // still holds the handler it read, and retries otherwise, so concurrent adds are
                // never lost.
                PropertyChangedEventHandler currentHandler = this.propertyChanged;
                do
                {
                    previousHandler = currentHandler;
                    newHandler = (PropertyChangedEventHandler)Delegate.Combine(previousHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, newHandler, previousHandler);
                } while (currentHandler != previousHandler);
            }
            remove
            {
                PropertyChangedEventHandler previousHandler;
                PropertyChangedEventHandler newHandler;
                // Same compare-and-swap retry as in add, so a concurrent add or remove is not
                // overwritten.
                PropertyChangedEventHandler currentHandler = this.propertyChanged;
                do
                {
                    previousHandler = currentHandler;
                    newHandler = (PropertyChangedEventHandler)Delegate.Remove(previousHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, newHandler, previousHandler);
                } while (currentHandler != previousHandler);
            }
        }

        protected void SetChanged(string PropertyName)
        {
            // The event is raised only when at least one handler is subscribed.
            if (this.propertyChanged != null)
            {
                this.propertyChanged(this, new PropertyChangedEventArgs(PropertyName));
            }
        }

        /// <summary>
        /// Tworzy instancję okna
        /// </summary>
        /// <param name="sourceDriver">Czy RuntimeLogger ma wykorzystywać Driver Editor do zapisu wykaordów sterujących</param>
        /// <param name="sourceDriverRead">Czy RuntimeLogger ma wykorzystywać Driver Editor do odczytu wykaordów sterujących</param>
        /// <param name="sourceDriverWrite">Czy RuntimeLogger ma wykorzystywać Driver Editor do zapisu wykaordów sterujących</param>
        /// <param name="drivers">Zbiór skonfigurowanych driverów wykorzystywanych przez Driver Editor w ramach modułu Runtime Logger</param>
        public DriverLoggerFilterDlg(bool sourceDriver, bool sourceDriverRead, bool sourceDriverWrite, Dictionary<string, List<string>> drivers)
        {
            // Must run before LoadAllDocuments, which binds tvDrivers. The setters below raise
            // PropertyChanged with no subscribers yet.
            InitializeComponent();
            this.SourceDriver = sourceDriver;
            this.SourceDriverRead = sourceDriverRead;
            this.SourceDriverWrite = sourceDriverWrite;
            LoadAllDocuments(drivers);
        }

        /// <summary>
        /// Wczytanie wszytskich dokumentów Driver Editor na potrzeby modułu Runtime Logger
        /// </summary>
        /// <param name="loggerDrivers">Wcześniej przygotowany zestaw driverów wykorzystywanych przez Driver Editor w ramach modułu Runtime Logger</param>
        private void LoadAllDocuments(Dictionary<string, List<string>> loggerDrivers)
        {
            Editors.AbstractEditor driverEditor = new DriverEditor.DriverEditor();
            IList<IDocument> documents = driverEditor.LoadAllDocuments();
            Dictionary<string, List<string>> drivers = new Dictionary<string, List<string>>();
            foreach (IDocument doc in documents)
            {
                DriverEditor.DriverDocument driverDoc = doc as DriverEditor.DriverDocument;
                if (driverDoc != null)
                {
                    List<string> docs;
                    // Groups documents by DriverType. Documents that are not DriverDocument are
                    // skipped above, so an empty load yields an empty tree.
                    if (!drivers.TryGetValue(driverDoc.DriverType, out docs))
                    {
                        docs = new List<string>();
                        drivers.Add(driverDoc.DriverType, docs);
                    }
                    string name = driverDoc.FullNameDocument;
                    // Drops everything up to and including the first backslash, but only when the
                    // backslash is not the first character, e.g. "A\B\c" becomes "B\c" while "\c"
                    // stays as is.
                    if (name.IndexOf("\\") > 0)
                    {
                        name = name.Substring(name.IndexOf("\\") + 1);
                    }
                    docs.Add(name);
                }
            }
            LoadAllDrvierDocuments(drivers, loggerDrivers);
        }

        /// <summary>
        /// Wczytanie dokumentów Driver Editor na potrzeby modułu Runtime Logger
        /// </summary>
        /// <param name="available">Zestaw dostępnych driverów</param>
        /// <param name="configured">Zetsaw driverów już skonfigurowanych</param>
        private void LoadAllDrvierDocuments(Dictionary<string, List<string>> available, Dictionary<string, List<string>> configured)
        {
            // Nodes are appended, so the tree shows all types from available in their enumeration
            // order.
            if (drivers == null)
            {
                drivers = new List<DriverEditorNode>();
            }
            foreach (KeyValuePair<string, List<string>> driver in available)
            {
                DriverEditorNode node = new DriverEditorNode(driver.Key);
                // A null configured set passes null to FillDocs, while a driver type missing from
                // a non-null set gets an empty list.
                List<string> sel = (configured == null) ? null : ((configured.ContainsKey(driver.Key)) ? configured[driver.Key] : new List<string>());
                node.FillDocs(driver.Value, sel);
                drivers.Add(node);
            }
            tvDrivers.ItemsSource = drivers;
        }


        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // A true result tells the caller to read the properties and the ticked documents.
            this.DialogResult = true;
            this.Close();
        }
    }
}
