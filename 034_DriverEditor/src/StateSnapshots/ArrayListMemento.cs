/*
 * Abstract base for ArrayList snapshots; Restore takes a list and returns another snapshot.
 */
using System.Collections;
using Memento;

namespace StateSnapshots {
 internal abstract class ArrayListMemento : IMemento<ArrayList> {
   public abstract IMemento<ArrayList> Restore(ArrayList childNodes);
  }
}
