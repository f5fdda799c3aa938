/*
 * Undo steps for the OPC UA editor's settings, each holding a position in the view's object list
 * plus the values to put back. Restore looks the object up at that position, casts it to the
 * expected type, builds a new step from the values currently there, writes the stored values and
 * returns that new step, so undo and redo keep swapping one step for its mirror. Six classes
 * target the document and raise its InUndoRedo flag around the writes. ActionMemento and
 * EnableMemento write a control directly, and SyncWriteMemento reuses EnableMemento unchanged. A
 * position holding an object of another type makes the cast throw InvalidCastException.
 */
using System.Collections;
using System.Windows.Controls;
using Editors.Controls;
using Memento;

namespace OPCUAClientEditor
{
    // The undo steps OPCUAView records (StoreXMemento). Those keyed to the document write its properties back
    // between InUndoRedo = true/false, as ReadSettingsMemento does; those keyed to a control write the control.

    /// <summary>The action combo box (its index is the document's Action).</summary>
    internal class ActionMemento : UndoRedoCore.UndoableState
    {
        /// <summary>
        /// Position of the combo box in the array given to Restore. The value is written straight
        /// into SelectedIndex, so it must be a valid item index of that combo box.
        /// </summary>
        private readonly int index;
        private readonly int action;

        public ActionMemento(int index, int action)
        {
            this.index = index;
            this.action = action;
        }

        /// <summary>
        /// Example: a step holding 2 while the combo shows 0 sets the combo to 2 and returns a step
        /// holding 0, which later sets it back to 0.
        /// </summary>
        public override IMemento<ArrayList> Restore(ArrayList array)
        {
            ComboBox combo = (ComboBox)array[index];
            ActionMemento redo = new ActionMemento(index, combo.SelectedIndex);
            combo.SelectedIndex = action;
            return redo;
        }
    }

    /// <summary>The expression of a BoolControl (Enable, Sync Write).</summary>
    internal class EnableMemento : UndoRedoCore.UndoableState
    {
        private readonly int index;
        private readonly string expression;

        public EnableMemento(int index, string expression)
        {
            this.index = index;
            this.expression = expression;
        }

        public override IMemento<ArrayList> Restore(ArrayList array)
        {
            BoolControl control = (BoolControl)array[index];
            // The redo step must read BCExpression before it is overwritten, or it would capture
            // the value being restored.
            EnableMemento redo = new EnableMemento(index, control.BCExpression);
            control.BCExpression = expression;
            return redo;
        }
    }

    /// <summary>
    /// Adds no state or behaviour, so its Restore is EnableMemento's and the step it returns is a
    /// plain EnableMemento.
    /// </summary>
    internal class SyncWriteMemento : EnableMemento
    {
        public SyncWriteMemento(int index, string syncWrite) : base(index, syncWrite)
        {
        }
    }

    internal class SecurityMemento : UndoRedoCore.UndoableState
    {
        private readonly int index;
        private readonly string mode;
        private readonly string policy;

        public SecurityMemento(int index, string mode, string policy)
        {
            this.index = index;
            this.mode = mode;
            this.policy = policy;
        }

        public override IMemento<ArrayList> Restore(ArrayList array)
        {
            OPCUADocument doc = (OPCUADocument)array[index];
            // Built before the flag is raised and the writes begin, so it holds the values the
            // document had before this restore.
            SecurityMemento redo = new SecurityMemento(index, doc.SecurityMode, doc.SecurityPolicy);
            doc.InUndoRedo = true;
            doc.SecurityMode = mode;
            doc.SecurityPolicy = policy;
            doc.InUndoRedo = false;
            return redo;
        }
    }

    internal class AuthMemento : UndoRedoCore.UndoableState
    {
        private readonly int index;
        private readonly bool isAnonymous;
        private readonly string username;
        private readonly string password;

        public AuthMemento(int index, bool isAnonymous, string username, string password)
        {
            this.index = index;
            this.isAnonymous = isAnonymous;
            this.username = username;
            this.password = password;
        }

        public override IMemento<ArrayList> Restore(ArrayList array)
        {
            OPCUADocument doc = (OPCUADocument)array[index];
            // All three values are put back together, whichever one changed, so the returned step
            // also carries the complete set.
            AuthMemento redo = new AuthMemento(index, doc.IsAnonymous, doc.Username, doc.Password);
            doc.InUndoRedo = true;
            doc.IsAnonymous = isAnonymous;
            doc.Username = username;
            doc.Password = password;
            doc.InUndoRedo = false;
            return redo;
        }
    }

    internal class StatusMemento : UndoRedoCore.UndoableState
    {
        private readonly int index;
        private readonly string status;
        private readonly string statusRead;
        private readonly string statusWrite;

        public StatusMemento(int index, string status, string statusRead, string statusWrite)
        {
            this.index = index;
            this.status = status;
            this.statusRead = statusRead;
            this.statusWrite = statusWrite;
        }

        public override IMemento<ArrayList> Restore(ArrayList array)
        {
            OPCUADocument doc = (OPCUADocument)array[index];
            // The three status strings are saved and restored as one group, so undoing any one of
            // them also puts back the other two.
            StatusMemento redo = new StatusMemento(index, doc.Status, doc.StatusRead, doc.StatusWrite);
            doc.InUndoRedo = true;
            doc.Status = status;
            doc.StatusRead = statusRead;
            doc.StatusWrite = statusWrite;
            doc.InUndoRedo = false;
            return redo;
        }
    }

    internal class TargetMemento : UndoRedoCore.UndoableState
    {
        private readonly int index;
        private readonly string target;

        public TargetMemento(int index, string target)
        {
            this.index = index;
            this.target = target;
        }

        public override IMemento<ArrayList> Restore(ArrayList array)
        {
            OPCUADocument doc = (OPCUADocument)array[index];
            TargetMemento redo = new TargetMemento(index, doc.Target);
            doc.InUndoRedo = true;
            doc.Target = target;
            doc.InUndoRedo = false;
            return redo;
        }
    }

    internal class PortMemento : UndoRedoCore.UndoableState
    {
        private readonly int index;
        private readonly int port;

        public PortMemento(int index, int port)
        {
            this.index = index;
            this.port = port;
        }

        /// <summary>
        /// Example: a step holding 4840 on a document whose Port is 4841 sets Port to 4840 and
        /// returns a step holding 4841.
        /// </summary>
        public override IMemento<ArrayList> Restore(ArrayList array)
        {
            OPCUADocument doc = (OPCUADocument)array[index];
            PortMemento redo = new PortMemento(index, doc.Port);
            doc.InUndoRedo = true;
            doc.Port = port;
            doc.InUndoRedo = false;
            return redo;
        }
    }

    internal class ServerNameMemento : UndoRedoCore.UndoableState
    {
        private readonly int index;
        private readonly string serverName;

        public ServerNameMemento(int index, string serverName)
        {
            this.index = index;
            this.serverName = serverName;
        }

        public override IMemento<ArrayList> Restore(ArrayList array)
        {
            OPCUADocument doc = (OPCUADocument)array[index];
            ServerNameMemento redo = new ServerNameMemento(index, doc.ServerName);
            doc.InUndoRedo = true;
            // The stored name is written back as it is, including null or an empty string.
            doc.ServerName = serverName;
            doc.InUndoRedo = false;
            return redo;
        }
    }
}
