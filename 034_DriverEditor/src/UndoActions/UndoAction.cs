/*
 * Abstract base for undo steps that restore state kept in an ArrayList.
 */
using System.Collections;
using Memento;

namespace DriverEditor.UndoActions;

internal abstract class UndoAction : IMemento<ArrayList>
{
	public abstract IMemento<ArrayList> Restore(ArrayList arg);
}
