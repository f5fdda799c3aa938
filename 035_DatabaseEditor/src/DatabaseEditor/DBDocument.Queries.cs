using ConfigSuite;
using ConfigSuite.Internationalization;
using Editors;
using Kernel;
using Kernel.Helpers;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
#if !LINUX
using System.Windows.Controls;
using WPFHelpers;
using WPFHelpers.MockHelper;
#endif

namespace DatabaseEditor
{
    public partial class DBDocument : AbstractDocument, IReferencedObject
    {
        public bool UpdateConnectionString()
        {
            // Only Access and SQL Server file sources carry a file path in the connection string;
            // any other source returns false untouched.
            if (SelectedSource == DBSource.Access || SelectedSource == DBSource.SqlServerFile)
            {
                string filepath = DBFilePath;
                // A relative DBFilePath is resolved against Folder first, so the path written and
                // compared is always the absolute one.
                if (IsRelativePath)
                    filepath = Paths.GetPathAbsolutFromProjectPath(filepath, Folder);

                // An empty path leaves the connection string as it is.
                if (!string.IsNullOrEmpty(filepath))
                {
                    bool hasDataSource = false;
                    string[] split = ConnectionString.Split(';');
                    for (int i = 0; i < split.Length; i++)
                    {
                        if (split[i].StartsWith("Data Source="))
                        {
                            // The comparison drops the key and any double quotes, trims, then
                            // compares case-sensitively, so "Data Source = \"C:\\a.mdb\"" matches
                            // C:\a.mdb.
                            if (!split[i].Replace("Data Source=", "").Replace("\"", "").Trim().Equals(filepath))
                            {
                                split[i] = "Data Source=\"" + filepath + "\"";
                                hasDataSource = true;
                                // Only the first Data Source entry is rewritten.
                                break;
                            }
                            // An entry that already matches ends the method here with true,
                            // leaving ConnectionString unchanged.
                            return true;
                        }
                    }

                    if (hasDataSource)
                    {
                        string newValue = "";
                        for (int i = 0; i < split.Length; i++)
                        {
                            // Joins the parts back with ';', so "Provider=P;Data Source=x" becomes
                            // "Provider=P;Data Source=\"C:\\a.mdb\"".
                            newValue += split[i] + ((i == split.Length - 1) ? "" : ";");
                        }
                        if (ConnectionString != newValue)
                        {
                            ConnectionString = newValue;
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Every Data Source entry must match the resolved path; a string without one counts as
        /// correct.
        /// </summary>
        public bool ConnectionStringIsCorrect
        {
            get
            {
                string filepath = DBFilePath;
                if (IsRelativePath)
                    filepath = Paths.GetPathAbsolutFromProjectPath(filepath, Folder);

                string[] split = ConnectionString.Split(';');
                for (int i = 0; i < split.Length; i++)
                {
                    if (split[i].StartsWith("Data Source="))
                        if (!split[i].Replace("Data Source=", "").Replace("\"", "").Trim().Equals(filepath))
                            return false;
                }
                return true;
            }
        }

#if !LINUX
        public Visibility RelativePathVisibility
        {
            get
            {
                if (SelectedSource == DBSource.Access || SelectedSource == DBSource.SqlServerFile)
                {
                    if (!string.IsNullOrEmpty(ConnectionString))
                    {
                        // This checks for the bare key, without the "=" that the update logic
                        // looks for.
                        if (ConnectionString.Contains("Data Source"))
                        {
                            return Visibility.Visible;
                        }
                        else
                            return Visibility.Hidden;
                    }
                }
                return Visibility.Hidden;
            }
        }
#endif

        public bool IsRelativePath
        {
            get
            {
                return relativePath;
            }
            set
            {
                if (relativePath != value)
                {
                    // During undo or redo, the begin/end notifications and SetChanging are
                    // skipped; only SetChanged fires.
                    if (!_isUndoRedo)
                    {
#if !LINUX
                        WPFHelpers.Utils.Events.RaiseBeginPropertiesChanged(true);
#endif
                        SetChanging("RelativePath");
                    }
                    relativePath = value;
                    // Rewrites the stored path in the new mode so it still names the same file
                    // relative to Folder.
                    DBFilePath = Kernel.Helpers.Paths.ChangePathMode(DBFilePath, Folder, relativePath);
                    SetChanged(nameof(IsRelativePath));
#if !LINUX
                    if (!_isUndoRedo)
                        WPFHelpers.Utils.Events.RaiseEndPropertiesChanged(true);
#endif
                }
            }
        }

        public Dictionary<string, DBQuery> Queries { get => queries; }
        public DBQuery[] QueriesForCombo { get => queries.Values.ToArray(); }

        public void AddQuery(DBQuery q)
        {
            // Queries are keyed by name; a second query with a name already present is ignored.
            if (!queries.ContainsKey(q.Name))
            {
                queries.Add(q.Name, q);
                // Any property change on a registered query marks the document dirty.
                q.RegisterOnPropertyChanged(new PropertyChangedEventHandler(OnQueryPropertyChanged));
                SetChanged(nameof(Queries));
                SetChanged(nameof(QueriesForCombo));
            }
        }

        public void RenameQuery(DBQuery q, string nome)
        {
            if (!queries.ContainsKey(q.Name))
            {
                queries.Add(nome, q);
                q.RegisterOnPropertyChanged(new PropertyChangedEventHandler(OnQueryPropertyChanged));
                q.Name = nome;
                SetChanged(nameof(Queries));
                SetChanged(nameof(QueriesForCombo));
            }
        }

        void OnQueryPropertyChanged(object s, PropertyChangedEventArgs e)
        {
            IsDirty = true;
        }

        public void RemoveQuery(DBQuery q)
        {
            // A null query only tells the user to select one; no change is raised.
            if (q == null)
            {
#if !LINUX
                Mock.notification.Show(Mock.MainWindow, StringTable.DBSelectQuery);
#endif
                return;
            }

            if (queries.ContainsKey(q.Name))
            {
                queries.Remove(q.Name);
            }
            // Change notifications fire even when the name was not present.
            SetChanged(nameof(Queries));
            SetChanged(nameof(QueriesForCombo));
        }

#if !LINUX
        public override string BrowseItem(Window parent, string item)
        {
            var dlg = new DBItemBrowser(this, item);
            dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Mock.notification.genericWindow = dlg;
            Mock.notification.genericWOwner = parent;
            // The dialog's window and owner are handed over through Mock.notification, and the
            // picked value is read back from there.
            bool? result = Mock.notification.GenericShowDialog();

            if (result == true)
            {
                return Mock.notification.Item;
            }

            // A cancelled or closed dialog keeps the original item.
            return item;
        }
#endif

        [OnDeserialized]
        void RestoreQueryLinks(StreamingContext c)
        {
            // Each query's link back to this document is restored after deserialization.
            if (queries != null)
            {
                var it = queries.Values.GetEnumerator();
                try
                {
                    while (it.MoveNext())
                    {
                        it.Current.SetDoc(this);
                    }
                }
                finally
                {
                    it.Dispose();
                }
            }
        }

        #region Properties

        public string Enable
        {
            get
            {
                // Null maps to "", so bindings never see null.
                if (enableText != null)
                    return enableText;
                else
                    return "";
            }
            set
            {
                if (enableText != value)
                {
                    SetChanging(nameof(Enable));
                    enableText = value;
                    UpdateEnableExpression();
                    SetChanged(nameof(Enable));
                }
            }
        }

        public string Status
        {
            get
            {
                if (status != null)
                    return status;
                else
                    return "";
            }
            set
            {
                if (status != value)
                {
                    SetChanging(nameof(Status));

                    status = value;
                    SetChanged(nameof(Status));
                }
            }
        }

        public string StatusRead
        {
            get
            {
                if (statusRead != null)
                    return statusRead;
                else
                    return "";
            }
            set
            {
                if (statusRead != value) {
                    SetChanging(nameof(StatusRead));
                    statusRead = value;
                    SetChanged(nameof(StatusRead));
                }
            }
        }
        #endregion
    }
}
