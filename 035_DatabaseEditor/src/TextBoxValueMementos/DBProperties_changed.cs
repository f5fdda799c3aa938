using System.Collections;
using Memento;
using WPFHelpers.Controls;
using System.Windows.Controls;
using Editors.Controls;
using DatabaseEditor;

namespace TextBoxValueMementos
{
    /// <summary>
    /// oldValue is typed as object but must hold a string or null. Any other type makes the cast in
    /// Restore throw.
    /// </summary>
    class TextBoxValueMemento : MementoBase
    {
        int CollectionIndex;
        object oldValue;

        public TextBoxValueMemento(int collectionIndex, object changedValue)
        {
            this.CollectionIndex = collectionIndex;
            this.oldValue = changedValue;
        }

        /// <summary>
        /// The slot must hold a UIElement that is a PhiTextBox, or the cast throws.
        /// </summary>
        public override IMemento<ArrayList> Restore(ArrayList state)
        {
            //state has the memento collection
            var editingObject = (PhiTextBox)(System.Windows.UIElement)state[CollectionIndex];

            //redo memento (which is the type of memento that will be returned)
            var redoMemento = new TextBoxValueMemento(CollectionIndex, ((PhiTextBox)editingObject).Valor);

            //push restored values to the TextBox
            ((PhiTextBox)editingObject).Valor = (string)oldValue;

            return redoMemento;
        }
    }
}

namespace TextBoxValueCopyMementos
{

    /// <summary>
    /// Behaves exactly like TextBoxValueMemento. It returns its own type, so the redo record is
    /// also a copy record.
    /// </summary>
    class TextBoxValueCopyMemento : MementoBase
    {
        int CollectionIndex;
        object oldValue;

        public TextBoxValueCopyMemento(int collectionIndex, object changedValue)
        {
            this.CollectionIndex = collectionIndex;
            this.oldValue = changedValue;
        }

        public override IMemento<ArrayList> Restore(ArrayList state)
        {
            //state has the memento collection
            var editingObject = (PhiTextBox)(System.Windows.UIElement)state[CollectionIndex];

            //redo memento (which is the type of memento that will be returned)
            var redoMemento = new TextBoxValueCopyMemento(CollectionIndex, editingObject.Valor);

            //push restored values to the TextBox
            editingObject.Valor = (string)oldValue;

            return redoMemento;
        }
    }
}

namespace ComboBoxSelectionMementos
{

    /// <summary>
    /// oldValue must be a boxed int. Unboxing null throws NullReferenceException, and unboxing any
    /// other type throws InvalidCastException. A value of -1 clears the selection.
    /// </summary>
    class ComboBoxSelectionMemento : MementoBase
    {
        int CollectionIndex;
        object oldValue;

        public ComboBoxSelectionMemento(int collectionIndex, object changedValue)
        {
            this.CollectionIndex = collectionIndex;
            this.oldValue = changedValue;
        }

        /// <summary>
        /// The index is set before Focus, so the control takes focus after it shows the restored
        /// selection.
        /// </summary>
        public override IMemento<ArrayList> Restore(ArrayList state)
        {
            //state has the memento collection
            var editingObject = (ComboBox)(System.Windows.UIElement)state[CollectionIndex];

            //redo memento (which is the type of memento that will be returned)
            var redoMemento = new ComboBoxSelectionMemento(CollectionIndex, ((ComboBox)editingObject).SelectedIndex);

            //push restored values to the ComboBox
            ((ComboBox)editingObject).SelectedIndex = (int)oldValue;
            ((System.Windows.UIElement)editingObject).Focus();

            return redoMemento;
        }
    }
}

namespace ComboBoxTextMementos
{

    /// <summary>
    /// oldValue can be a DBQuery or a string. A DBQuery is restored through its Name.
    /// </summary>
    class ComboBoxTextMemento : MementoBase
    {
        int CollectionIndex;
        object oldValue;

        public ComboBoxTextMemento(int collectionIndex, object changedValue)
        {
            this.CollectionIndex = collectionIndex;
            this.oldValue = changedValue;
        }

        public override IMemento<ArrayList> Restore(ArrayList state)
        {
            //state has the memento collection
            var editingObject = (ComboBox)(System.Windows.UIElement)state[CollectionIndex];

            // Both branches save the current Text as a string, so a redo record never holds a
            // DBQuery.
            ComboBoxTextMemento redoMemento;
            if(oldValue is DBQuery) //if the old value is a DBQuery
            {
                //redo memento (which is the type of memento that will be returned)
                redoMemento = new ComboBoxTextMemento(CollectionIndex, ((ComboBox)editingObject).Text);

                ((ComboBox)editingObject).Text = ((DBQuery)oldValue).Name;
            }
            else
            {
                //redo memento (which is the type of memento that will be returned)
                redoMemento = new ComboBoxTextMemento(CollectionIndex, ((ComboBox)editingObject).Text);

                //push restored values to the ComboBox
                ((ComboBox)editingObject).Text = (string)oldValue;
            }

            return redoMemento;
        }
    }
}

namespace BoolControlMementos
{

    /// <summary>
    /// oldValue must be a string or null, because it is cast to string when restored.
    /// </summary>
    class BoolControlExpressionMemento : MementoBase
    {
        int CollectionIndex;
        object oldValue;

        public BoolControlExpressionMemento(int collectionIndex, object changedValue)
        {
            this.CollectionIndex = collectionIndex;
            this.oldValue = changedValue;
        }

        /// <summary>
        /// The slot must hold a BoolControl, or the cast throws.
        /// </summary>
        public override IMemento<ArrayList> Restore(ArrayList state)
        {
            //state has the memento collection
            var editingObject = (BoolControl)(System.Windows.UIElement)state[CollectionIndex];

            //redo memento (which is the type of memento that will be returned)
            var redoMemento = new BoolControlExpressionMemento(CollectionIndex, ((BoolControl)editingObject).BCExpression);

            //push restored values to the BoolControl
            ((BoolControl)editingObject).BCExpression = (string)oldValue;

            return redoMemento;
        }
    }
}
