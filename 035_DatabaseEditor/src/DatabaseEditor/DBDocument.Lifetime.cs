/*
 * Manages a database document's lifetime: it compiles the document's logic, maintains a status tag
 * and releases its resources. BuildDll throws away any earlier compiler and builds a new one from
 * the shared factory. It feeds that compiler the document's expression and each query's enable
 * expression, then loads the result. The status tag object is created only on first update, and
 * only when a status name is set. Dispose releases the connection, queries, compiler and
 * expression before the base class cleans up.
 */
using System.IO;
using System.Xml.Serialization;

using Editors;
using Kernel;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Logic;

namespace DatabaseEditor
{
    public partial class DBDocument : AbstractDocument, Kernel.Tag.IReferencedObject
    {
        static DBDocument()
        {
            // One factory is shared by every document, since a static constructor runs once per
            // type.
            logicalFactory = new LogicalFactory();
        }

        public override bool BuildDll(bool isRuntime = false)
        {
            if (compiler != null)
            {
                // The units are the document's and its queries' expressions, added again below,
                // so they are taken out before the old compiler is disposed.
                compiler.Clear();
                compiler.Dispose();
            }
            compiler = logicalFactory.CreateCompiler(true);
            compiler.GenerateDll = true;
            UpdateEnableExpression();
            compiler.Units.Add(this.logicalExpression);
            foreach (DBQuery item in this.queries.Values)
            {
                compiler.Units.Add(item.CompileEnableQuery(isRuntime));
            }
            compiler.Name = this.Name;
            compiler.Path = this.Folder;

            // At runtime, an already built DLL in Folder whose name ends with the document Name is
            // loaded without compiling. Otherwise, and always at design time, the units are
            // compiled first.
            if (isRuntime)
            {
                if (File.Exists(System.IO.Path.Combine(this.Folder, "SmartView.CustomLogic." + this.Name) + ".dll"))
                {
                    return compiler.Load();
                }
                else
                {
                    compiler.Compile(false);
                    return compiler.Load();
                }
            }
            else
            {
                compiler.Compile(false);
                return compiler.Load();
            }
        }
        public void UpdateStatusTag(int newStatus, int type)
        {
            // The status object is created lazily here, so an update made before any status name
            // is set is dropped.
            EnsureStatusTag();
            if (driverStatus != null)
            {
                driverStatus.UpdateStatusTag(newStatus, type);
            }
        }

        private void EnsureStatusTag()
        {
            if (driverStatus != null)
                return;

            // With none of the three status names set there is nothing to track, so driverStatus
            // stays null and later calls check again.
            if (string.IsNullOrEmpty(status) && string.IsNullOrEmpty(statusRead) && string.IsNullOrEmpty(statusWrite))
                return;

            driverStatus = new DriverStatus();
            driverStatus.AddStatusTag(status, statusRead, statusWrite);
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    connectionString = null;
                    enableText = null;
                    columnPrefix = null;
                    columnSuffix = null;
                    varName = null;
                    dbFilePath = null;
                    status = null;
                    statusWrite = null;
                    statusRead = null;
                    // The connection is closed if open, then disposed and released, so the
                    // document keeps no database handle.
                    if (this.connection != null)
                    {
                        if (connection.State == System.Data.ConnectionState.Open)
                        {
                            connection.Close();
                        }

                        connection.Dispose();
                        this.connection = null;
                    }

                    if (queries != null)
                    {
                        // Each query is disposed before the dictionary is cleared, since clearing
                        // alone would not release them.
                        foreach (var item in this.queries)
                        {
                            item.Value.Dispose();
                        }

                        this.queries.Clear();
                        this.queries = null;
                    }

                    timeoutCounter = null;

                    if (compiler != null)
                        compiler.Dispose(); compiler = null;

                    if (this.logicalExpression != null) this.logicalExpression.Dispose(); logicalExpression = null;

                    catalogName = null;
                    documentName = null;
                }

                // Base cleanup runs on both the disposing and the finalizer paths; only the
                // managed fields above are skipped when finalizing.
                base.Dispose(disposing);
                disposed = true;
            }
        }

        private void SaveDocument()
        {
            Save();
        }
    }
}
