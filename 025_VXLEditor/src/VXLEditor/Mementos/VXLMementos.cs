using System.Collections;
using System.Windows.Controls;
using Editors.Controls;
using Memento;
using WPFHelpers.Controls;

namespace VXLEditor
{
    // The undo steps VXLView records (AddNewXListMem) over its control list: the control at the stored index gets
    // the stored value back, and Restore returns the step that puts back the value it replaced.

    /// <summary>The server IP text box.</summary>
    internal class ServerIPMemento : IMemento<ArrayList>
    {
        private readonly int index;
        private readonly string value;

        public ServerIPMemento(int index, string value)
        {
            this.index = index;
            this.value = value;
        }

        public IMemento<ArrayList> Restore(ArrayList target)
        {
            PhiTextBox box = (PhiTextBox)target[index];
            ServerIPMemento redo = new ServerIPMemento(index, box.Valor);
            box.Valor = value;
            return redo;
        }
    }

    /// <summary>The server port text box.</summary>
    internal class ServerPortMemento : IMemento<ArrayList>
    {
        private readonly int index;
        private readonly int value;

        public ServerPortMemento(int index, int value)
        {
            this.index = index;
            this.value = value;
        }

        public IMemento<ArrayList> Restore(ArrayList target)
        {
            PhiTextBox box = (PhiTextBox)target[index];
            int.TryParse(box.Valor, out int current);
            ServerPortMemento redo = new ServerPortMemento(index, current);
            box.Valor = value.ToString();
            return redo;
        }
    }

    /// <summary>The action combo box (its index is the document's Action).</summary>
    internal class ActionMemento : IMemento<ArrayList>
    {
        private readonly int index;
        private readonly int action;

        public ActionMemento(int index, int action)
        {
            this.index = index;
            this.action = action;
        }

        public IMemento<ArrayList> Restore(ArrayList target)
        {
            ComboBox combo = (ComboBox)target[index];
            ActionMemento redo = new ActionMemento(index, combo.SelectedIndex);
            combo.SelectedIndex = action;
            return redo;
        }
    }

    /// <summary>The Enable expression (BoolControl).</summary>
    internal class EnableMemento : IMemento<ArrayList>
    {
        private readonly int index;
        private readonly string expression;

        public EnableMemento(int index, string expression)
        {
            this.index = index;
            this.expression = expression;
        }

        public IMemento<ArrayList> Restore(ArrayList target)
        {
            BoolControl control = (BoolControl)target[index];
            EnableMemento redo = new EnableMemento(index, control.BCExpression);
            control.BCExpression = expression;
            return redo;
        }
    }
}
