/*
 * Extends the undo/redo history with nestable compound groups, stamps each recorded memento with
 * the recipe document index given at construction, and can strip tag-editing mementos from the
 * undo stack.
 */
using Memento;
using System.Collections.Generic;
using System;
using ConfigSuite.Internationalization;
using System.Linq;

namespace RecipeEditor.Mementos
{
    public class RecipeUndoRedoHistory<T> : UndoRedoHistory<T>
    {
        protected int m_iRecipeDocumentIndex;

        /// <summary>
        /// Counts open BeginCompoundDo calls so only the outermost EndCompoundDo commits the group.
        /// </summary>
        private int m_iCompoundDepth;

        public RecipeUndoRedoHistory(T subject, int recipeDocumentIndex) : base(subject)
        {
            this.m_iRecipeDocumentIndex = recipeDocumentIndex;
        }

        public override void BeginCompoundDo()
        {
            if (this.tempMemento == null)
            {
                this.tempMemento = new RecipeCompoundMemento<T>();
                this.m_iCompoundDepth = 0;
            }
            this.m_iCompoundDepth++;
        }

        public override void EndCompoundDo()
        {
            if (this.tempMemento != null)
            {
                if (--this.m_iCompoundDepth > 0)
                {
                    return;
                }
                // A group that recorded nothing is dropped rather than pushed.
                if(this.tempMemento.Size > 0)
                {
                    this._Do(this.tempMemento);
                }
                this.tempMemento = null;
            }
            else
            {
                // Reached when EndCompoundDo has no matching BeginCompoundDo.
                throw new InvalidOperationException(StringTable.EndCompoundDo_Exception);
            }
        }

        public override void Do(IMemento<T> m)
        {
            ((RecipeMemento)m).RecipeDocumentIndex = m_iRecipeDocumentIndex;
            base.Do(m);
        }

        public override void Clean()
        {
            // Listing the stack yields top first and rebuilding a stack reverses that, so pushing
            // back bottom A, B, top C restores the original order.
            List<IMemento<T>> cpy = new Stack<IMemento<T>>(undoStack.ToList()).ToList();

            this.undoStack.Clear();
            foreach(var m in cpy)
            {
                if(m is RecipeEditingTagMemento)
                {
                    continue;
                } else
                {
                    undoStack.Push(m);
                }
            }
        }

        /// <summary>
        /// Removes the top undo entry without restoring it.
        /// </summary>
        public void Pop()
        {
            undoStack.Pop();
        }
    }
}
