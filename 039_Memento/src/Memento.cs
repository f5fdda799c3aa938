using ConfigSuite.Internationalization;
using Editors;

namespace Memento
{
	/// <summary>
	/// Represents a composite memento.
	/// </summary>
	/// <typeparam name="T">Type of the object</typeparam>
	[System.Serializable]
	public class CompoundMemento<T> : IMemento<T>
	{
		#region IMemento<T> Members

		/// <summary>
		/// Restoes the specified object.
		/// </summary>
		/// <param name="target">The target.</param>
		/// <returns>Undo operation</returns>
		public virtual CompoundMemento<T> Restore(T target)
		{
			// A compound is always returned, even an empty one, so Undo never sees null from a
			// compound.
			var createDo = new CompoundMemento<T>();
			// Popping restores the newest step first; the results are pushed into createDo, so its
			// own restore runs them in the opposite order. This empties the compound, so it can be
			// restored only once.
			while (mementos.Count > 0)
			{
				var memento = mementos.Pop();
				createDo.Add(memento.Restore(target));
			}

			return createDo;
		}

		#endregion

		/// <summary>
		/// Adds the specified m.
		/// </summary>
		/// <param name="m">The m.</param>
		public void Add(IMemento<T> m)
		{
			mementos.Push(m);
		}

		/// <summary>
		/// Gets the size.
		/// </summary>
		/// <value>The size.</value>
		public int Size => mementos.Count;

		/// <summary>
		/// Gets the undo object in the first position
		/// </summary>
		/// <returns></returns>
		public IMemento<T> Peek()
		{
			return mementos.Count > 0 ? mementos.Peek() : null;
		}

		/// <summary>
		/// Gets the undo object in the specified position.
		/// </summary>
		/// <param name="pos">The position</param>
		/// <returns></returns>
		public IMemento<T> PeekAt(int pos)
		{
			IMemento<T> memento = null;
			if (mementos.Count > pos)
			{
				int i = 0;
				// Enumeration starts at the top of the stack, so position 0 is the item Peek
				// returns; a negative or too large position gives null.
				foreach (var m in mementos)
				{
					if (i == pos)
					{
						memento = m;
						break;
					}
					i++;
				}
			}

			return memento;
		}

		/// <summary>
		/// Defines the mementoStack which stores all the mementos.
		/// </summary>
		protected System.Collections.Generic.Stack<IMemento<T>> mementos;

		/// <summary>
		/// Initializes a new instance of the <see cref="CompoundMemento&lt;T&gt;"/> class.
		/// </summary>
		public CompoundMemento()
		{
			mementos = new System.Collections.Generic.Stack<IMemento<T>>();
		}

		#region IMemento<T> Members

		IMemento<T> IMemento<T>.Restore(T target)
		{
			return Restore(target);
		}

		#endregion
	}

	/// <summary>
	/// A rounded buffer implementation
	/// </summary>
	/// <typeparam name="T">The type of the stack</typeparam>
	[System.Serializable]
	public class RoundStack<T>
	{
		private readonly T[] buffer;
		private int maxPos;
		private int usedCount;

		public bool IsFull => maxPos == usedCount;

		public int Count
		{
			get
			{
				// Items occupy the slots after usedCount + 1 up to maxPos, wrapping round, so a
				// negative difference is corrected by adding the buffer length.
				var count = maxPos - usedCount - 1;
				if (count < 0)
				{
					count += buffer.Length;
				}
				return count;
			}
		}

		public int Capacity => buffer.Length - 1;

		public RoundStack(int capacity)
		{
			if (capacity < 1)
			{
				throw new System.ArgumentOutOfRangeException(StringTable.RoundStack_Exception);
			}
			// One slot more than capacity is allocated so a full stack (maxPos == usedCount) can
			// be told apart from an empty one; Count never exceeds capacity.
			buffer = new T[capacity + 1];
			// Starting with maxPos 1 and usedCount 0 gives a Count of zero, and the first push
			// lands in slot 2.
			maxPos = 1;
		}

		public T Pop()
		{
			if (Count > 0)
			{
				var result = buffer[maxPos];
				buffer[maxPos--] = default(T);
				if (maxPos < 0)
				{
					maxPos += buffer.Length;
				}
				return result;
			}
			throw new System.InvalidOperationException(StringTable.Pop_Exception);
		}

		public void Push(T item)
		{
			// When full, advancing usedCount drops the oldest item from Count before the new item
			// takes the spare slot. With capacity 2 after pushing a and b, maxPos is 0 and
			// usedCount 0; pushing c gives usedCount 1, maxPos 1 and Count 1 - 1 - 1 + 3 = 2.
			if (IsFull)
			{
				usedCount++;
				if (usedCount >= buffer.Length)
				{
					usedCount -= buffer.Length;
				}
			}
			if (++maxPos >= buffer.Length)
			{
				maxPos -= buffer.Length;
			}

			buffer[maxPos] = item;
		}

		public T Peek()
		{
			return buffer[maxPos];
		}

		public void Clear()
		{
			if (Count > 0)
			{
				for (var i = 0; i < buffer.Length; i++)
				{
					buffer[i] = default(T);
				}
				maxPos = 1;
				usedCount = 0;
			}
		}
	}

	/// <summary>
	/// Handles a undo/redo history of classes which implement the IMemento pattern
	/// </summary>
	/// <typeparam name="T"></typeparam>
	[System.Serializable]
	public class UndoRedoHistory<T>
	{
		protected const int DEFAULT_CAPACITY = 100;

		private bool supportRedo;
		private bool inUndoRedo;

		/// <summary>
		/// Initializes a new instance of the <see cref="UndoRedoHistory&lt;T&gt;"/> class.
		/// </summary>
		public UndoRedoHistory(T subject)
		{
			supportRedo = true;
			// This is only the starting capacity; the stacks grow past it without dropping
			// entries.
			undoStack = new System.Collections.Generic.Stack<IMemento<T>>(DEFAULT_CAPACITY);
			redoStack = new System.Collections.Generic.Stack<IMemento<T>>(DEFAULT_CAPACITY);
			this.subject = subject;
		}

		/// <summary>
		/// Gets a value indicating whether [in undo redo].
		/// </summary>
		/// <value><c>true</c> if [in undo redo]; otherwise, <c>false</c>.</value>
		public bool InUndoRedo
		{
			get { return inUndoRedo; }
			set { inUndoRedo = value; }
		}

		/// <summary>
		/// Gets the size of the undo stack.
		/// </summary>
		/// <value>The size of the undo.</value>
		public int UndoCount => undoStack.Count;

		public bool IsCompoundindDo => tempMemento != null;

		/// <summary>
		/// Gets the size of the redo stack.
		/// </summary>
		/// <value>The size of the redo.</value>
		public int RedoCount => redoStack.Count;

		/// <summary>
		/// Gets or sets a value indicating whether this instance supports redo.
		/// </summary>
		/// <value><c>true</c> if this instance supports redo; otherwise, <c>false</c>.</value>
		public bool SupportRedo
		{
			get { return supportRedo; }
			set { supportRedo = value; }
		}

		/// <summary>
		/// Begins a compound operation.
		/// Compound operations are internally implemented using a composite memento which aggregates
		/// all the internal mementos and all operations with the point of undo/redo
		/// are transparent.
		/// </summary>
		public virtual void BeginCompoundDo()
		{
			// Nested Begin calls reuse the open compound, so the first EndCompoundDo closes them
			// all.
			if (tempMemento == null)
			{
				tempMemento = new CompoundMemento<T>();
			}
		}

		/// <summary>
		/// Ends a compound operation.
		/// </summary>
		public virtual void EndCompoundDo()
		{
			if (tempMemento != null)
			{
				// An empty compound is dropped instead of being recorded.
				if (tempMemento.Size > 0)
				{
					_Do(tempMemento);
				}
			}
			else
			{
				throw new System.InvalidOperationException(StringTable.EndCompoundDo_Exception);
			}

			tempMemento = null;
		}

		/// <summary>
		/// Registers an undoable operation.
		/// </summary>
		/// <param name="m">Memento for the undoable object</param>
		public virtual void Do(IMemento<T> m)
		{
			// Registering is refused while Undo or Redo is running a Restore.
			if (!inUndoRedo)
			{
				if (tempMemento == null)
				{
					_Do(m);
				}
				else
				{
					tempMemento.Add(m);
				}
			}
			else
			{
				throw new System.InvalidOperationException(StringTable.Do_Exception);
			}
		}

		protected void _Do(IMemento<T> m)
		{
			if (undoStack.Count == 0)
			{
				firstMemento = m;
			}
			undoStack.Push(m);
			redoStack.Clear();
		}

		/// <summary>
		/// Executes a Undo operation.
		/// </summary>
		public void Undo()
		{
			IMemento<T> m = null;
			if (tempMemento == null)
			{
				inUndoRedo = true;
				// On an empty undo stack Pop throws and the empty catch swallows it, so Undo then
				// does nothing.
				try
				{
					// get the memento
					var memento = undoStack.Pop();
					// Entries put back by Redo never pass through _Do, so the bottom entry is
					// marked again here; after undoing everything firstMemento then equals
					// lastUndoneMemento, which ClearIsDirty relies on.
					if (undoStack.Count == 0)
					{
						firstMemento = memento;
					}
					// Recover the data
					m = memento.Restore(subject);
					// A null result means nothing was restored: the entry stays on the undo stack
					// and lastUndoneMemento is unchanged.
					if (m == null)
					{
						undoStack.Push(memento);
					}
					else
					{
						lastUndoneMemento = memento;
						redoStack.Push(m);
					}
				}
				catch
				{
				}
				finally
				{
					inUndoRedo = false;
				}
			}
			else
			{
				throw new System.InvalidOperationException(StringTable.Undo_Exception);
			}
		}

		/// <summary>
		/// Clears the is dirty flags.
		/// </summary>
		public void ClearIsDirty(IDocument doc)
		{
			// Only an undo that reached the first recorded entry marks the document unchanged, and
			// only when it has a file.
			if ((lastUndoneMemento != null) && lastUndoneMemento.Equals(firstMemento))
			{
				if (doc != null)
				{
					if (doc.HasFile)
					{
						doc.IsDirty = false;
					}
				}
			}
		}

		/// <summary>
		/// Executes a Redo operation.
		/// </summary>
		public void Redo()
		{
			IMemento<T> m = null;
			if (tempMemento == null)
			{
				inUndoRedo = true;
				try
				{
					// get the memento
					var memento = redoStack.Pop();
					// Recover the data
					m = memento.Restore(subject);
					// On null the step stays on the redo stack; an empty redo stack likewise
					// leaves Redo doing nothing.
					if (m != null)
					{
						undoStack.Push(m);
					}
					else
					{
						redoStack.Push(memento);
					}
				}
				catch
				{
				}
				finally
				{
					inUndoRedo = false;
				}
			}
			else
			{
				throw new System.InvalidOperationException(StringTable.Undo_Exception);
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance can undo.
		/// </summary>
		/// <value><c>true</c> if this instance can undo; otherwise, <c>false</c>.</value>
		public bool CanUndo
		{
			get
			{
				if (undoStack.Count != 0)
				{
					return !inUndoRedo;
				}
				return false;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance can redo.
		/// </summary>
		/// <value><c>true</c> if this instance can redo; otherwise, <c>false</c>.</value>
		public bool CanRedo
		{
			get
			{
				if (redoStack.Count != 0)
				{
					return !inUndoRedo;
				}
				return false;
			}
		}

		/// <summary>
		/// Clears this instance.
		/// </summary>
		public void Clear()
		{
			undoStack.Clear();
			redoStack.Clear();
		}

		/// <summary>
		/// Clean this instance.
		/// </summary>
		public virtual void Clean()
		{
		}

		/// <summary>
		/// Gets the top of the undo stack.
		/// </summary>
		public IMemento<T> PeekUndo()
		{
			if (undoStack.Count > 0)
			{
				return undoStack.Peek();
			}

			return null;
		}

		/// <summary>
		/// Gets the top of the redo stack.
		/// </summary>
		public IMemento<T> PeekRedo()
		{
			if (redoStack.Count > 0)
			{
				return redoStack.Peek();
			}

			return null;
		}

		/// <summary>
		/// defines thr current subject
		/// </summary>
		protected T subject;
		/// <summary>
		/// Holds the undoStack for every type of undoable class
		/// </summary>
		protected System.Collections.Generic.Stack<IMemento<T>> undoStack;
		/// <summary>
		/// Holds the redostack for every type of redoable classes
		/// </summary>
		protected System.Collections.Generic.Stack<IMemento<T>> redoStack;

		/// <summary>
		/// Defines a buffer used for composite Do operations, which
		/// will store mementos until the EndCompoundDo method is called.
		/// </summary>
		[System.NonSerialized]
		protected CompoundMemento<T> tempMemento;

		private object firstMemento;
		private object lastUndoneMemento;
	}
}
namespace Memento.Controls
{
	/// <summary>
	/// Summary description for TagsGridMemento.
	/// </summary>
	public abstract class TagsGridMemento : IMemento<System.Collections.ArrayList>
	{
		#region IMemento<T> Members

		public abstract IMemento<System.Collections.ArrayList> Restore(System.Collections.ArrayList target);

		#endregion
	}
}
