using System.Windows;
#if !LINUX
using System.Windows.Controls;
#endif
using Editors;
using Kernel;
using Kernel.Logic;
using Kernel.Tag;
#if !LINUX
using Memento;
#endif
using Npgsql;

namespace DatabaseEditor
{
    public partial class DBDocument : AbstractDocument, IReferencedObject
    {
        #region Data Management
        public string ColumnPrefix
        {
            get
            {
                return columnPrefix;
            }
            set
            {
                // Equal values raise no notifications.
                if (columnPrefix != value)
                {
                    SetChanging("ColumnPrefix");

                    columnPrefix = value;

                    SetChanged("ColumnPrefix");
                }
            }
        }

        public string ColumnSuffix
        {
            get
            {
                return columnSuffix;
            }
            set
            {
                if (columnSuffix != value)
                {
                    SetChanging("ColumnSuffix");

                    columnSuffix = value;

                    SetChanged("ColumnSuffix");
                }
            }
        }

        public bool SupportMS
        {
            get
            {
                return supportMs;
            }
            set
            {
                if (supportMs != value)
                {
                    SetChanging("SupportMS");

                    supportMs = value;

                    SetChanged("SupportMS");
                }
            }
        }
        #endregion

        #region DB 

        public string DBFilePath
        {
            get
            {
                // Null reads as an empty string, but the setter compares the raw field, so
                // assigning "" over null counts as a change.
                return dbFilePath ?? "";
            }
            set
            {
                if (dbFilePath != value)
                {
                    var oldPath = dbFilePath;
                    // The new path is assigned first so UpdateConnectionString can use it. If the
                    // update fails, the old path is restored and no notification is raised.
                    dbFilePath = value;

                    if (UpdateConnectionString())
                    {
                        // The old path is put back so SetChanging sees the state before the
                        // change. SetChanging is skipped during undo or redo.
                        dbFilePath = oldPath;

                        if (!_isUndoRedo)
                            SetChanging("DBFilePath");

                        dbFilePath = value;

                        SetChanged("DBFilePath");
                    }
                    else
                    {
                        dbFilePath = oldPath;
                    }
                }
            }
        }
        #endregion

        public bool FirstUpdate
        {
            get { return connectionOpened; }
        }
    }
}
